namespace SchematicDefinition {
    /// <summary>
    /// A schematic screen
    /// </summary>
    public class SchematicScreen : SchematicPart {
        /// <summary>
        /// A screen has exactly one node, which holds its side, part number and name.
        /// </summary>
        SchematicNode _spConnection;

        /// <summary>
        /// Creates a new schematic screen
        /// </summary>
        /// <param name="NewSide">The side (left or right) of the core</param>
        /// <param name="NewPartNumber">The part number</param>
        /// <param name="NewName">The terminal name (must be SCRN1, SCRN2, SCRN3, or SCRN4)</param>
        /// <param name="NewNode">The Node connection (valid Nodes are 0-20)</param>
        public SchematicScreen(CoreSide NewSide, byte NewPartNumber, string NewName, byte NewNode) {
            _spConnection = new SchematicNode(NewSide, NewPartNumber, NewName, NewNode);
        }
        /// <summary>
        /// The side of the auto-generated schematic drawing this part should appear on
        /// </summary>
        public override CoreSide CoreSide {
            get {
                return _spConnection.CoreSide;
            }
            set {
                _spConnection.CoreSide = value;
            }
        }
        /// <summary>
        /// The node numbers this part connects to on the schematic
        /// </summary>
        public override byte[] NodeNumbers {
            get {
                byte[] _bts = new byte[] { _spConnection.Node };
                return _bts;
            }
            set {
                if (value.Length == 1)
                    _spConnection.Node = value[0];
                else
                    throw new SchematicException(SchematicExceptionType.InvalidNode);
            }
        }
        public override byte PartNumber {
            get {
                return _spConnection.PartNumber;
            }
            set {
                _spConnection.PartNumber = value;
            }
        }
        /// <summary>
        /// The names of the terminals on the auto-generated schematic
        /// </summary>
        public override string[] TerminalNames {
            get {
                return new string[] { _spConnection.Name };
            }
            set {
                // Exactly one name is required, and it must be SCRN1 to SCRN4.
                if (value.Length != 1)
                    throw new SchematicException(SchematicExceptionType.ScreenName);
                // Leading commas put the name in the fourth field, the one IsScreenConnection
                // checks.
                if (!IsScreenConnection(",,," + value[0]))
                    throw new SchematicException(SchematicExceptionType.ScreenName);
                _spConnection.Name = value[0];
            }
        }
        /// <summary>
        /// Returns the schematic data inside the card
        /// </summary>
        /// <returns>The lines of the Schematic File</returns>
        public override string[] GetSchematicLines() {
            return new string[] { _spConnection.ToString() };
        }
        public override bool IsScreen {
            get {
                return true;
            }
        }
        public override SchematicNode[] Nodes {
            get {
                return new SchematicNode[] { _spConnection };
            }
        }
    }
}
