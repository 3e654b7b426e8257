/*
 * Sorts template tokens into three kinds: Code, Eval and Text.
 */
namespace XLua.TemplateEngine
{
    public enum TokenType
    {
        Code,
        Eval,
        Text,
    }
}
