using Model.Enums;

namespace Model.Schematic
{
    /// <summary>
    /// A terminal of the schematic: Id is the number of the part (winding) it belongs to, Value
    /// the terminal name.
    /// </summary>
    public class Winding
    {
        public string Id { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// A terminal with the side of the part it belongs to.
    /// </summary>
    public class WindingAndSide : Winding
    {
        public EnumPlatformSide EnmPlatformSide { get; set; }
    }

    /// <summary>
    /// A winding by its first two terminals.
    /// </summary>
    public class WindingGrouped
    {
        public string Id { get; set; }
        public string Node1 { get; set; }
        public string Node2 { get; set; }
        public EnumPlatformSide EnmPlatformSide { get; set; }
    }
}
