namespace SchematicDefinition {
    /// <summary>
    /// The side of the core drawing a part appears on
    /// </summary>
    public enum CoreSide {
        Left,
        Right,
        /// <summary>
        /// The primary (platform) side, drawn on the left
        /// </summary>
        P = Left
    }
}
