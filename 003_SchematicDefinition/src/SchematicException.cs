/*
 * Carries a SchematicExceptionType alongside the usual exception data, so this library throws one
 * exception class yet still records which rule failed. The constructor that takes only the type
 * gets its message from project resources through TypeToDiagnosticMessage. The other constructors
 * take the message or serialization data as given and just record the type.
 */
using System;
using System.Runtime.Serialization;

namespace SchematicDefinition
{
    [Serializable()]
    class SchematicException : Exception
    {
        /// <summary>
        /// Set by every constructor alongside the base exception data.
        /// </summary>
        private SchematicExceptionType _eType;
        public SchematicException(SchematicExceptionType Type)
            : base(TypeToDiagnosticMessage(Type))
        {
            _eType = Type;
        }
        public SchematicException(SchematicExceptionType Type, string Message)
            : base(Message)
        {
            _eType = Type;
        }
        public SchematicException(SchematicExceptionType Type, string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            _eType = Type;
        }
        public SchematicException(SchematicExceptionType Type, SerializationInfo Info, StreamingContext Context)
            : base(Info, Context)
        {
            _eType = Type;
        }
        /// <summary>
        /// Maps a type to its resource message. Types without their own case here fall through to
        /// the UnknownIssue text; these include CoreCount, ScreenCount, CoreName, ScreenName,
        /// TerminalNameSideConflict and NoUniqueTerminalNames, all thrown by Schematic.
        /// </summary>
        private static string TypeToDiagnosticMessage(SchematicExceptionType Type)
        {
            switch (Type)
            {
                case SchematicExceptionType.NameTooLong:
                    return SchematicDefinition.Properties.Resources.NameTooLong;
                case SchematicExceptionType.NameTooShort:
                    return SchematicDefinition.Properties.Resources.NameTooShort;
                case SchematicExceptionType.StringFormat:
                    return SchematicDefinition.Properties.Resources.StringFormat;
                case SchematicExceptionType.TooManyParts:
                    return SchematicDefinition.Properties.Resources.TooManyParts;
                case SchematicExceptionType.UnknownCoreSide:
                    return SchematicDefinition.Properties.Resources.UnknownCoreSide;

                case SchematicExceptionType.WindingCoreName:
                    return SchematicDefinition.Properties.Resources.WindingCoreName;
                case SchematicExceptionType.WindingCoreSideAgreement:
                    return SchematicDefinition.Properties.Resources.WindingCoreSideAgreement;
                case SchematicExceptionType.WindingHighLowName:
                    return SchematicDefinition.Properties.Resources.WindingHighLowName;
                case SchematicExceptionType.WindingPartNumberAgreement:
                    return SchematicDefinition.Properties.Resources.WindingPartNumberAgreement;
                case SchematicExceptionType.WindingScreenName:
                    return SchematicDefinition.Properties.Resources.WindingScreenName;
                case SchematicExceptionType.InvalidCharacter:
                    return SchematicDefinition.Properties.Resources.InvalidCharacter;
                case SchematicExceptionType.InvalidNode:
                    return SchematicDefinition.Properties.Resources.InvalidNode;
                case SchematicExceptionType.UnknownIssue:
                default:
                    return SchematicDefinition.Properties.Resources.UnknownIssue;
            }
        }
    }
}
