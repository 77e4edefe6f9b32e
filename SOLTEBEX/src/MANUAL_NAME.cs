/// <summary>
/// Holds a relative PDF path, resolved against the process's current working directory.
/// </summary>
public class MANUAL_NAME
{
    public const string csManual = ".\\Manual\\man-software-miteza-soft-sc-de-en.pdf";
}
