/// <summary>
/// Checks what is typed into the one-line profile texts (motto, about me): a control character
/// such as a line break is refused ('\0'), any other character is kept.
/// </summary>
public static class PrivateMessageInputManager
{
    public static char ValidateInput(string text, int charIndex, char addedChar)
    {
        return char.IsControl(addedChar) ? '\0' : addedChar;
    }
}
