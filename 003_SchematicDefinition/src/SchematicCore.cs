namespace SchematicDefinition
{
    /// <summary>
    /// A schematic core
    /// </summary>
    public class SchematicCore : SchematicPart
    {
        /// <summary>
        /// A core has exactly one node; side, part number and name are all stored in it.
        /// </summary>
        SchematicNode _spConnection;

        /// <summary>
        /// Creates a new schematic core
        /// </summary>
        /// <param name="NewSide">The side (left or right) of the core</param>
        /// <param name="NewPartNumber">The part number</param>
        /// <param name="NewName">The terminal name (must be "CORE1" or "CORE2")</param>
        /// <param name="NewNode">The Node connection (valid Nodes are 0-20)</param>
        public SchematicCore(CoreSide NewSide, byte NewPartNumber, string NewName, byte NewNode)
        {
            _spConnection = new SchematicNode(NewSide, NewPartNumber, NewName, NewNode);
        }
        /// <summary>
        /// The side of the auto-generated schematic drawing this part should appear on
        /// </summary>
        public override CoreSide CoreSide
        {
            get
            {
                return _spConnection.CoreSide;
            }
            set
            {
                _spConnection.CoreSide = value;
            }
        }
        /// <summary>
        /// The node numbers this part connects to on the schematic
        /// </summary>
        public override byte[] NodeNumbers
        {
            get
            {
                byte[] _bts = new byte[] { _spConnection.Node };
                return _bts;
            }
            set
            {
                // Exactly one node number is required; the node setter then limits it to 0 to 20.
                if (value.Length == 1)
                    _spConnection.Node = value[0];
                else
                    throw new SchematicException(SchematicExceptionType.InvalidNode);
            }
        }
        public override byte PartNumber
        {
            get
            {
                return _spConnection.PartNumber;
            }
            set
            {
                _spConnection.PartNumber = value;
            }
        }
        /// <summary>
        /// The names of the terminals on the auto-generated schematic
        /// </summary>
        public override string[] TerminalNames
        {
            get
            {
                return new string[] { _spConnection.Name };
            }
            set
            {
                // Exactly one name is required, and it must be CORE1 or CORE2.
                if (value.Length != 1)
                    throw new SchematicException(SchematicExceptionType.CoreName);
                // The three leading commas make the name the fourth field, which is the field
                // IsCoreConnection checks.
                if (!IsCoreConnection(",,," + value[0]))
                    throw new SchematicException(SchematicExceptionType.CoreName);
                _spConnection.Name = value[0];
            }
        }
        /// <summary>
        /// Returns the schematic data inside the card
        /// </summary>
        /// <returns>The lines of the Schematic File</returns>
        public override string[] GetSchematicLines()
        {
            return new string[] { _spConnection.ToString() };
        }
        public override bool IsCore
        {
            get
            {
                return true;
            }
        }
        public override SchematicNode[] Nodes
        {
            get
            {
                return new SchematicNode[] { _spConnection } ;
            }
        }
    }
}
