namespace SchematicDefinition {
    /// <summary>
    /// A schematic winding
    /// </summary>
    public class SchematicWinding : SchematicPart {
        /// <summary>
        /// A winding has two nodes, its high and low ends, which share side and part number.
        /// </summary>
        SchematicNode _spHigh;
        SchematicNode _spLow;

        /// <summary>
        /// Creates a new schematic winding from its two ends
        /// </summary>
        /// <param name="High">The high end of the winding</param>
        /// <param name="Low">The low end of the winding</param>
        /// <exception cref="SchematicException">Throws WindingCoreSideAgreement, WindingPartNumberAgreement,
        /// WindingCoreName, WindingScreenName or WindingHighLowName.</exception>
        public SchematicWinding(SchematicNode High, SchematicNode Low) {
            if (High.CoreSide != Low.CoreSide)
                throw new SchematicException(SchematicExceptionType.WindingCoreSideAgreement);
            if (High.PartNumber != Low.PartNumber)
                throw new SchematicException(SchematicExceptionType.WindingPartNumberAgreement);
            CheckNames(High.Name, Low.Name);
            _spHigh = High;
            _spLow = Low;
        }
        /// <summary>
        /// Creates a new schematic winding
        /// </summary>
        /// <param name="NewSide">The side (left or right) of the core</param>
        /// <param name="NewPartNumber">The part number</param>
        /// <param name="NewHighName">The high terminal name</param>
        /// <param name="NewLowName">The low terminal name</param>
        /// <param name="NewHighNode">The Node connection of the high terminal (valid Nodes are 0-20)</param>
        /// <param name="NewLowNode">The Node connection of the low terminal (valid Nodes are 0-20)</param>
        public SchematicWinding(CoreSide NewSide, byte NewPartNumber, string NewHighName, string NewLowName, byte NewHighNode, byte NewLowNode)
            : this(new SchematicNode(NewSide, NewPartNumber, NewHighName, NewHighNode),
                   new SchematicNode(NewSide, NewPartNumber, NewLowName, NewLowNode)) {
        }

        /// <summary>
        /// True, if both names are valid terminal names, neither is a core or screen name, and they differ
        /// </summary>
        public static bool ValidateTerminalNames(string HighTerminal, string LowTerminal) {
            bool bRetval = true;
            bRetval &= SchematicNode.ValidateTerminalName(HighTerminal);
            bRetval &= SchematicNode.ValidateTerminalName(LowTerminal);
            bRetval &= !(SchematicNode._IsCoreName(HighTerminal) || SchematicNode._IsCoreName(LowTerminal));
            bRetval &= !(SchematicNode._IsScreenName(HighTerminal) || SchematicNode._IsScreenName(LowTerminal));
            bRetval &= HighTerminal != LowTerminal;
            return bRetval;
        }
        /// <summary>
        /// Throws if a name is a core or screen name, or if both names are the same.
        /// </summary>
        private static void CheckNames(string High, string Low) {
            if (SchematicNode._IsCoreName(High) || SchematicNode._IsCoreName(Low))
                throw new SchematicException(SchematicExceptionType.WindingCoreName);
            if (SchematicNode._IsScreenName(High) || SchematicNode._IsScreenName(Low))
                throw new SchematicException(SchematicExceptionType.WindingScreenName);
            if (High == Low)
                throw new SchematicException(SchematicExceptionType.WindingHighLowName);
        }

        /// <summary>
        /// The side of the auto-generated schematic drawing this part should appear on
        /// </summary>
        public override CoreSide CoreSide {
            get {
                return _spHigh.CoreSide;
            }
            set {
                _spHigh.CoreSide = value;
                _spLow.CoreSide = value;
            }
        }
        /// <summary>
        /// The node numbers this part connects to on the schematic: high, then low
        /// </summary>
        public override byte[] NodeNumbers {
            get {
                return new byte[] { _spHigh.Node, _spLow.Node };
            }
            set {
                if (value.Length != 2)
                    throw new SchematicException(SchematicExceptionType.InvalidNode);
                _spHigh.Node = value[0];
                _spLow.Node = value[1];
            }
        }
        public override byte PartNumber {
            get {
                return _spHigh.PartNumber;
            }
            set {
                _spHigh.PartNumber = value;
                _spLow.PartNumber = value;
            }
        }
        /// <summary>
        /// The names of the terminals on the auto-generated schematic: high, then low
        /// </summary>
        public override string[] TerminalNames {
            get {
                return new string[] { _spHigh.Name, _spLow.Name };
            }
            set {
                // Exactly two names are required; they are checked as the node stores them, upper-cased.
                if (value.Length != 2)
                    throw new SchematicException(SchematicExceptionType.WindingHighLowName);
                CheckNames(value[0].ToUpper(), value[1].ToUpper());
                _spHigh.Name = value[0];
                _spLow.Name = value[1];
            }
        }
        /// <summary>
        /// Returns the schematic data inside the card
        /// </summary>
        /// <returns>The lines of the Schematic File</returns>
        public override string[] GetSchematicLines() {
            return new string[] { _spHigh.ToString(), _spLow.ToString() };
        }
        public override bool IsWinding {
            get {
                return true;
            }
        }
        public override SchematicNode[] Nodes {
            get {
                return new SchematicNode[] { _spHigh, _spLow };
            }
        }
    }
}
