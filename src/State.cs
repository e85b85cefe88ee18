/// <summary>
/// FogTexture's upload state: change after new flags, OnceMore after a pass with none, None once
/// uploaded.
/// </summary>
public enum State
{
    None,
    change,
    OnceMore,
}
