namespace Renranix
{
    /// <summary>
    /// Tag for logging facility
    /// </summary>
    public enum LogTag : int
    {
        /// <summary>Statistic logging</summary>
        Statistics = 0,

        /// <summary>Assets loading info</summary>
        AssetLoading = 1,

        /// <summary>Spot asset matching info</summary>
        SpotAssetMatching = 2,

        /// <summary>Preloading info</summary>
        Preloading = 3,

        /// <summary>Miscellaneous</summary>
        Misc = 4,

        /// <summary>
        /// Tags are matched by name through ToString, so renaming a member stops any filter stored
        /// under the old name from matching.
        /// </summary>
        Net = 5,

        Main = 6,
        Runtime = 7,
        Internal = 8,
        CreateSessionInfo = 9,
        Engagement = 10,
        Ad = 11,
        Log = 12,
        Assets = 13,
        UI = 14,
        Serialization = 15,
        None = 16,
        ResourceManagement = 17,
    }
}
