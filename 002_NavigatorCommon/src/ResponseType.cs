using System;

namespace Navigator.Common
{
    /// <summary>
    /// A response data type
    /// </summary>
    public enum ResponseType
    {
        /// <summary>
        /// Boolean type.
        /// </summary>
        Boolean,

        /// <summary>
        /// String type.
        /// </summary>
        String,

        /// <summary>
        /// Double type.
        /// </summary>
        Double,

        /// <summary>
        /// Address type (Address Object).
        /// </summary>
        Address,

        /// <summary>
        /// Position type (Position Object)
        /// </summary>
        Position,

        /// <summary>
        /// Distance type (Distance Object)
        /// </summary>
        Distance,

        /// <summary>
        /// Route informatiion type (RouteInfo object)
        /// </summary>
        RouteInfo
    }
}
