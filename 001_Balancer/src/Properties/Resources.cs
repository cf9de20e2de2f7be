namespace Balancer.Properties
{
    /// <summary>
    /// Resources of the Balancer.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Category names of the property grids.
        /// </summary>
        internal static class PropertyGridCategories
        {
            /// <summary>
            /// A property grid category (aliased as PName in LegacyViewModel.CalcsHandler.cs).
            /// </summary>
            internal static class PGCategory
            {
            }
        }
    }
}
