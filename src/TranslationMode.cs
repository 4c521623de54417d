/*
 * Chooses raw Unicode characters or HTML entities as translation output.
 */
namespace AllCharsNS
{
    public enum TranslationMode { Unicode, HTMLEntity }
}
