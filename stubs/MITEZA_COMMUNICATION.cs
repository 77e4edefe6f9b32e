// Stand-in for the maker's MITEZA_COMMUNICATION library (the AP remote control), which can't be had:
// only the members the project calls. No AP is reached: the remote data is empty.
namespace MITEZA_COMMUNICATION
{
    public static class resp_
    {
        public class GlobalsControlData
        {
            public string SC_SESSION_ID = "";
            public string SC_HOST = "";
        }
    }

    public class cApRemote
    {
        public cApRemote(string appDB, bool readOnly)
        {
        }

        public resp_.GlobalsControlData loadSCRemote()
        {
            return new resp_.GlobalsControlData();
        }
    }
}
