namespace SDO_Tester__1._1
{
    /// <summary>
    /// The SDO versions. The numeric value is the version number carried by the ProgID
    /// "SDOEngine.n" and the DLL "sg50SDOEngine" + n + "0.dll".
    /// </summary>
    public enum VersionNumber
    {
        V11 = 11,
        V12 = 12,
        V13 = 13,
        V14 = 14,
        V15 = 15,
        V16 = 16,
        V17 = 17,
        V18 = 18,
        V19 = 19,
        V20 = 20,
        V21 = 21
    }
}
