namespace FenvoLin
{
    /// <summary>
    /// Drawing direction along an axis; 0 to 5 match the Directions enum in the same order.
    /// </summary>
    public enum LineDirection
    {
        /// <summary>
        /// X+ direction
        /// </summary>
        X = 0,

        /// <summary>
        /// X- direction
        /// </summary>
        Xn = 1,

        /// <summary>
        /// Y+ direction
        /// </summary>
        Y = 2,

        /// <summary>
        /// Y- direction
        /// </summary>
        Yn = 3,

        /// <summary>
        /// Z+ direction
        /// </summary>
        Z = 4,

        /// <summary>
        /// Z- direction
        /// </summary>
        Zn = 5
    }
}
