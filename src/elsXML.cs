/// <summary>
/// Names of the open interface's attribute and element in the service's .config file, read by
/// modXml; each member holds its own name.
/// </summary>
public static class elsXML
{
    public const string cstrXMLB_3 = "cstrXMLB_3";
    public const string mXMLR_11101 = "mXMLR_11101";
    public const string mXMLR_11102 = "mXMLR_11102";
    public const string mXMLR_11103 = "mXMLR_11103";
    public const string mXMLR_11104 = "mXMLR_11104";
    public const string mXMLR_11105 = "mXMLR_11105";
}
