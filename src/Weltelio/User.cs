namespace Weltelio
{
    /// <summary>
    /// The signed-in user, as the authentication response names it.
    /// </summary>
    public static class User
    {
        public static string Id { get; private set; }

        public static void SetId(string value)
        {
            Id = value;
        }
    }
}
