/*
 * Declares delegate shapes for string key/value storage calls: set, get, get with a default,
 * delete, key check and save. Callers can then swap in any matching implementation.
 */
namespace BriroRex.UnityMocks
{
    public delegate void PlayerPrefsSetStringDelegate( string key, string value );
    public delegate string PlayerPrefsGetStringDelegate( string key );
    public delegate string PlayerPrefsGetStringWithDefaultDelegate( string key, string defaultValue );
    public delegate void PlayerPrefsDeleteKeyDelegate( string key );
    public delegate bool PlayerPrefsHasKeyDelegate( string key );
    public delegate void PlayerPrefsSaveDelegate();
}
