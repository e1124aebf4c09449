/*
 * Static properties that each return fixed text made of "U+" and hex digits, not the character
 * itself, and the same string on every get.
 */
namespace Utils
{
    public static class EmojisOLD
    {
        public static string AlarmBell { get => "U+1F514"; }
        public static string Pin { get => "U+1F50A"; }
        public static string ContactHead { get => "U+1F642"; }
        public static string RepeatSwirl { get => "U+1F91D"; }
        public static string Attachment { get => "U+1F3AC"; }
        public static string Birthday { get => "U+1F382"; }
        public static string RedX { get => "U+1F537"; }
    }
}
