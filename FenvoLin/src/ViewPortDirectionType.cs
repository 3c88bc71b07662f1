namespace FenvoLin
{
    /// <summary>
    /// Preset viewport directions; the plan view's direction as written is the zero vector, while
    /// the others are unit axes or slightly raised diagonals.
    /// </summary>
    public enum ViewPortDirectionType
    {
        /// <summary>
        /// View port yönü plan drawing
        /// view direction : (0,0,0) 
        /// </summary>
        Plan = 0,
        
        /// <summary>
        /// View port yönü ön
        /// view direction (0,-1,0)
        /// </summary>
        FrontElevation = 1,
        
        /// <summary>
        /// View port yönü yan
        /// view direction (1,0,0)
        /// </summary>
        SideElevation = 2,

        /// <summary>
        /// Dis tarafa dogru giden view direction (-1,-1,0.1)
        /// </summary>
        SWIsometric = 3,
        
        /// <summary>
        /// Dis tarafa dogru giden view direction (-1,1,0.1)
        /// </summary>
        NWIsometric = 4,
        
        /// <summary>
        /// Dis tarafa dogru giden view direction (1,-1,0.1)
        /// </summary>
        SEIsometric = 5,

        /// <summary>
        /// Dis tarafa dogru giden view direction (1,1,0.1)
        /// </summary>
        NEIsometric = 6
    }
}
