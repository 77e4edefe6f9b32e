/*
 * Holds name, path and guid strings as plain get/set properties over private fields, with no
 * validation.
 */
namespace SOLTEBEX
{
    public class scaleDll
    {
        private string name;
        private string guid;
        private string path;


        public string Name { get => name; set => name = value; }
        public string Path { get => path; set => path = value; }
        public string Guid { get => guid; set => guid = value; }
    }
}
