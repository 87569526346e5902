/*
 * Treats permissions as a bit-flag enum, given either as an int or as its enum-name text. It
 * parses both forms, adds and removes flags, tests containment, and picks the first read-level or
 * approve-level flag present in an int.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VTPortal.BLL.Management {
    public static class PermissionHelper {
        public static String Token = "|";

        /// <summary>
        /// Values are powers of two, so they combine; for example Read|Approve is 9.
        /// </summary>
        [Flags]
        public enum PermType {
            None = 0,
            Read = 1,
            Save = 2,
            CustomSave = 4,
            Approve = 8,
            CustomApprove = 16
        }

        /// <summary>
        /// List order matters: extraction returns the first flag present, so Read is chosen before
        /// Save, and Save before CustomSave.
        /// </summary>
        private static List<PermType> m_readPermList = new List<PermType> { PermType.Read, PermType.Save, PermType.CustomSave };
        private static List<PermType> m_approvePermList = new List<PermType> { PermType.Approve, PermType.CustomApprove };

        public static PermType IntToEnum(int enumInt) {
            return (PermType)enumInt;
        }

        public static PermType StringToEnum(string enumString) {
            // Enum.Parse accepts a single name, comma-separated names such as "Read, Save", or
            // numeric text, and throws ArgumentException on an unknown name.
            return (PermType)Enum.Parse(typeof(PermType), enumString);

        }

        public static PermType AddStringToIntEnum(string what, int inWhichInt) {
            var whatEnum = StringToEnum(what);
            var inWhichEnum = IntToEnum(inWhichInt);

            return AddEnum(whatEnum, inWhichEnum);
        }

        /// <summary>
        /// The result is the combined flag's ToString, for example "Read, Save", which StringToEnum
        /// parses back.
        /// </summary>
        public static string AddStringEnum(string what, string inWhich) {
            var whatEnum = StringToEnum(what);
            var inWhichEnum = StringToEnum(inWhich);

            return AddEnum(whatEnum, inWhichEnum).ToString();
        }

        public static string RemoveStringEnum(string what, string inWhich) {
            var whatEnum = StringToEnum(what);
            var inWhichEnum = StringToEnum(inWhich);

            return RemoveEnum(whatEnum, inWhichEnum).ToString();
        }

        public static bool IsIncludedStringEnum(string what, string inWhich) {
            var whatEnum = StringToEnum(what);
            var inWhichEnum = StringToEnum(inWhich);

            return IsIncluded(whatEnum, inWhichEnum);
        }

        public static bool IsIncluded(PermType what, PermType inWhich) {
            // HasFlag(None) is true for every value, so None counts as included in anything.
            return inWhich.HasFlag(what);
        }

        public static PermType AddEnum(PermType what, PermType inWhich) {
            if (IsIncluded(what, inWhich))
                return inWhich;

            inWhich |= what;
            return inWhich;
        }


        public static PermType RemoveEnum(PermType what, PermType inWhich) {
            if (!IsIncluded(what, inWhich))
                return inWhich;

            // Clears the bits of what. Example: removing Save (2) from 7 leaves 5.
            inWhich &= ~what;
            return inWhich;
        }

        private static bool IsIncluded(PermType what, int inWhich) {
            PermType inWhichEnum = IntToEnum(inWhich);

            return IsIncluded(what, inWhichEnum);
        }

        public static PermType ExtractReadPermission(int permissions) {
            // Returns None (0) when no read-level flag is set. Example: 6 gives Save.
            return m_readPermList.FirstOrDefault(permType => IsIncluded(permType, permissions));
        }

        public static PermType ExtractApprovePermission(int permissions) {
            return  m_approvePermList.FirstOrDefault(permType => IsIncluded(permType, permissions));
        }
    }
}
