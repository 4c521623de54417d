namespace AllCharsNS
{
    /// <summary>
    /// Classifies a version as absent, invalid, older, current, or newer.
    /// </summary>
    public enum VersionDisposition { 
        Unversioned, Invalid, OlderUnconvertable, OlderConvertable, 
        Correct, Newer}
}
