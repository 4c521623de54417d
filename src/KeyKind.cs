/*
 * Distinguishes virtual-key input from Unicode character input, stored in one byte.
 */
namespace AllCharsNS
{
    public enum KeyKind : byte { VirtKey, Unicode }
}
