using System;

namespace SchematicDefinition {
    /// <summary>
    /// A definition of the auto-generated schematic section for its representation in a PSGW card
    /// </summary>
    public abstract class SchematicPart {
        /// <summary>
        /// True if this part represents a winding end
        /// </summary>
        public virtual bool IsWinding { get { return false; } }
        /// <summary>
        /// True if this part represents a core connection
        /// </summary>
        public virtual bool IsCore { get { return false; } }
        /// <summary>
        /// True if this part represents a screen connection
        /// </summary>
        public virtual bool IsScreen { get { return false; } }

        /// <summary>
        /// Expects a comma-separated line with at least four fields; the fourth is the terminal
        /// name.
        /// </summary>
        public static bool IsCoreConnection(string ToCheck) {
            string[] _strParts = ToCheck.Split(',');
            return SchematicNode._IsCoreName(_strParts[3].Trim());
        }
        public static bool IsScreenConnection(string ToCheck) {
            string[] _strParts = ToCheck.Split(',');
            return SchematicNode._IsScreenName(_strParts[3].Trim());
        }
        /// <summary>
        /// Any name that is not a core or screen name counts as a winding terminal.
        /// </summary>
        public static bool IsWindingConnection(string ToCheck) {
            return ((!IsScreenConnection(ToCheck)) && (!IsCoreConnection(ToCheck)));
        }

        protected SchematicPart() { }

        /// <summary>
        /// Returns the schematic data inside the card
        /// </summary>
        /// <returns>The lines of the Schematic File</returns>
        public abstract string[] GetSchematicLines();
        /// <summary>
        /// Gets or sets the part number
        /// </summary>
        public abstract byte PartNumber { get; set; }
        /// <summary>
        /// Gets or sets the side of the auto-generated schematic drawing this part should appear on
        /// </summary>
        public abstract CoreSide CoreSide { get; set; }
        /// <summary>
        /// Gets or Sets the node numbers this part will appear as on the schematic
        /// </summary>
        public abstract byte[] NodeNumbers { get; set; }
        /// <summary>
        /// Gets or Sets the names of the terminals to be displayed on the auto generated schematic
        /// </summary>
        public abstract string[] TerminalNames { get; set; }
        /// <summary>
        /// Gets a list of the nodes held by this part
        /// </summary>
        public abstract SchematicNode[] Nodes { get; }
    }
}
