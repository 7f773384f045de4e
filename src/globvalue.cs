namespace ArxDbData
{
    /// <summary>
    /// The session's values. The caller sets Usernum after a successful sign-in.
    /// </summary>
    public class globvalue
    {
        private static globvalue _instance;

        public static globvalue instance()
        {
            if (_instance == null)
            {
                _instance = new globvalue();
            }
            return _instance;
        }

        public string Usernum { get; set; }
    }
}
