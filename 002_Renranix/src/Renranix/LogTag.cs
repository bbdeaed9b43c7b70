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
    }
}
