/*
 * Lists the rules a schematic check can report; SchematicWinding throws six of them, including
 * InvalidNode for a node list whose length is not two.
 */
namespace SchematicDefinition {
    /// <summary>
    /// The rule a SchematicException reports as broken
    /// </summary>
    enum SchematicExceptionType {
        /// <summary>
        /// As the first member this has the value 0, so it is also the default value of the type.
        /// </summary>
        UnknownIssue,
        NameTooLong,
        NameTooShort,
        InvalidCharacter,
        StringFormat,
        TooManyParts,
        UnknownCoreSide,
        InvalidNode,
        CoreCount,
        CoreName,
        ScreenCount,
        ScreenName,
        NoUniqueTerminalNames,
        TerminalNameSideConflict,
        WindingCoreName,
        WindingCoreSideAgreement,
        WindingHighLowName,
        WindingPartNumberAgreement,
        WindingScreenName
    }
}
