/*
 * Repeats the seven keys and values of FieldsXML in a separate class, so reassigning a field in
 * one class leaves the matching field in the other unchanged.
 */
using System.Xml.Serialization;

namespace ORCA_Bridge.Models
{
    public class FieldsXMLScreen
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
