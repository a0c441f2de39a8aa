namespace OutlookAddInForTB
{
    /// <summary>
    /// The Outlook versions the add-in tells apart by Application.Version.
    /// </summary>
    internal enum Version
    {
        Outlook2007,
        Outlook2010,
        Outlook2013,
        Outlook2016,
        UnSupportedVersion
    }
}
