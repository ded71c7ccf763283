using SchematicDefinition.Properties;
using System;
using System.Text.RegularExpressions;

namespace SchematicDefinition {
    /// <summary>
    /// A definition of the auto generated schematic section for its representation in a PSGW card
    /// </summary>
    public class SchematicNode {
        /// <summary>
        /// Node 0 means the terminal is not connected.
        /// </summary>
        public const int NoConnection = 0;
        /// <summary>
        /// Matches any character outside upper-case letters, digits, '/', '.' and '-'; a match
        /// means the name is invalid.
        /// </summary>
        const string _strValidRegex = @"[^A-Z0-9/.-]";

        CoreSide _eCoreSide;
        byte _byPartNumber;
        string _strName;
        byte _byNode;
        /// <summary>
        /// Creates a new schematic connection
        /// </summary>
        /// <param name="NewSide">The side (left or right) of the core</param>
        /// <param name="NewPartNumber">The part number</param>
        /// <param name="NewName">The terminal name</param>
        /// <exception cref="SchematicException">Throws SchematicException.NameTooShort, 
        /// SchematicException.NameTooLong, or SchematicException.TooManyParts.</exception> 
        /// <see cref="SchematicWinding"/>
        public SchematicNode(CoreSide NewSide, byte NewPartNumber, string NewName) {
            // Set through the properties so that each value is range-checked.
            CoreSide = NewSide;
            PartNumber = NewPartNumber;
            Name = NewName;
            Node = NoConnection;
        }
        /// <summary>
        /// Creates a new schematic connection
        /// </summary>
        /// <param name="NewSide">The side (left or right) of the core</param>
        /// <param name="NewPartNumber">The part number</param>
        /// <param name="NewName">The terminal name</param>
        /// <param name="NewNodeNumber">The Node connection</param>
        public SchematicNode(CoreSide NewSide, byte NewPartNumber, string NewName, byte NewNodeNumber)
            : this(NewSide, NewPartNumber, NewName) {
            Node = NewNodeNumber;
        }
        /// <summary>
        /// Creates a new schematic node based on a Schematic File connection line
        /// </summary>
        /// <param name="NodeString">A Schematic File connection line</param>
        /// <exception cref="SchematicException">Throws SchematicException.StringFormat if the Schematic Node and part number are incompatible.</exception>
        /// <exception cref="SchematicException">Throw all the other SchematicExceptions because of type conversions.</exception>
        public SchematicNode(string NodeString) {
            // 1, L, 1, CORE1, 20
            // 1, CoreSide (L or R), Part Number, Part Connection, Node Number (0-20)
            string[] _strParts = NodeString.Split(',');
            if (_strParts.Length != 5)
                throw new SchematicException(SchematicExceptionType.StringFormat);
            // The first field is not checked; only fields 1 to 4 are parsed.
            switch (_strParts[1].Trim()) {
                case "L":
                    CoreSide = CoreSide.Left;
                    break;
                case "R":
                    CoreSide = CoreSide.Right;
                    break;
                default:
                    throw new SchematicException(SchematicExceptionType.UnknownCoreSide);
            }
            // Parsing writes straight into the field, then the setter applies the 1 to 100 check.
            if (byte.TryParse(_strParts[2].Trim(), out _byPartNumber))
                PartNumber = _byPartNumber;
            else
                throw new SchematicException(SchematicExceptionType.StringFormat);
            Name = _strParts[3].Trim();
            if (byte.TryParse(_strParts[4].Trim(), out _byNode))
                Node = _byNode;
            else
                throw new SchematicException(SchematicExceptionType.StringFormat);
        }

        /// <summary>
        /// Gets or sets the side of the core drawing that the connection is located on
        /// </summary>
        public CoreSide CoreSide {
            get {
                return _eCoreSide;
            }
            set {
                switch (value) {
                    case CoreSide.Left:
                    case CoreSide.Right:
                        _eCoreSide = value;
                        break;
                    default:
                        throw new SchematicException(SchematicExceptionType.UnknownCoreSide);
                }
            }
        }
        /// <summary>
        /// Gets or sets the part number of the connection
        /// </summary>
        public byte PartNumber {
            get {
                return _byPartNumber;
            }
            set {
                // 1 to 100 matches the capacity of the part list in Schematic.
                if (value < 1 || value > 100)
                    throw new SchematicException(SchematicExceptionType.TooManyParts);
                _byPartNumber = value;
            }
        }
        /// <summary>
        /// Gets or sets the terminal name of the connection
        /// </summary>
        public string Name {
            get {
                return _strName;
            }
            set {
                // Upper-cased before checking, so "core1" is stored as CORE1 and passes the
                // character check.
                value = value.ToUpper();
                if (value.Length <= 0)
                    throw new SchematicException(SchematicExceptionType.NameTooShort);
                if (value.Length > 6)
                    throw new SchematicException(SchematicExceptionType.NameTooLong);
                if (Regex.IsMatch(value, _strValidRegex))
                    throw new SchematicException(SchematicExceptionType.InvalidCharacter);
                _strName = value;
            }
        }

        /// <summary>
        /// Unlike the Name setter, this does not upper-case first, so lower-case letters fail here.
        /// </summary>
        public static bool ValidateTerminalName(string Name) {
            bool bRetval = true;
            bRetval &= Name.Length > 0;
            bRetval &= Name.Length <= 6;
            bRetval &= !(Regex.IsMatch(Name, _strValidRegex));
            return bRetval;
        }

        /// <summary>
        /// Gets or sets the node that this part connects to on the schematic
        /// </summary>
        public byte Node {
            get {
                return _byNode;
            }
            set {
                // Nodes range from 0 (not connected) to 20.
                if (value > 20)
                    throw new SchematicException(SchematicExceptionType.InvalidNode);
                _byNode = value;
            }
        }

        /// <summary>
        /// True, if the terminal name is "CORE1" or "CORE2"
        /// </summary>
        public bool IsCoreName {
            get {
                return _IsCoreName(Name);
            }
        }
        /// <summary>
        /// True, if the terminal name is "SCRN1", "SCRN2", "SCRN3", or "SCRN4"
        /// </summary>
        public bool IsScreenName {
            get {
                return _IsScreenName(Name);
            }
        }
        /// <summary>
        /// True, if the part is connected to the schematic (i.e. Node != SchematicNode.NoConnection)
        /// </summary>
        public bool IsConnected {
            get {
                return (Node != SchematicNode.NoConnection);
            }
        }

        /// <summary>
        /// Return schematic data
        /// </summary>
        /// <returns>The Schematic File connection string</returns>
        public override string ToString() {
            // Writes the same five-field form the string constructor reads, e.g. "1, L, 3, CORE1,
            // 20".
            return
            "1" + ", " +
            (_eCoreSide == CoreSide.Left ? "L" : "R") + ", " +
            _byPartNumber.ToString() + ", " +
            _strName + ", " +
            _byNode.ToString();
        }

        internal static bool _IsCoreName(string Name) {
            return (Name == "CORE1") || (Name == "CORE2");
        }
        internal static bool _IsScreenName(string Name) {
            return (Name == "SCRN1") || (Name == "SCRN2") || (Name == "SCRN3") || (Name == "SCRN4");
        }
    }
}
