/*
 * Seven element kinds, from plain statements through loops to function calls.
 */
namespace Struktograf2
{
    public enum Elementtyp
    {
        eStatement,
        eConditionalStatement,
        eSwitchStatement,
        eTopControlledLoop,
        eBottomControlledLoop,
        eForLoop,
        eFunctionCall
    }
}
