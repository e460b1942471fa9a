/*
 * Holds seven text keys as public static string fields, each equal to its own field name minus the
 * M11_ prefix; because they are not const, any of them can be reassigned at runtime.
 */
using System.Xml.Serialization;

namespace ORCA_Bridge.Models
{
    public class FieldsXML
    {
        public static string M11_SCREEN_ID = "SCREEN_ID";
        public static string M11_CATEGORIES_ID = "CATEGORIES_ID";
        public static string M11_CATEGORIES_NAME = "CATEGORIES_NAME";
        public static string M11_NAME = "NAME";
        public static string M11_EXTEND = "EXTEND";
        public static string M11_SCRIPT_VALUE = "SCRIPT_VALUE";
        public static string M11_STATUS = "STATUS";
    }
}
