namespace FT.GenericBL
{
    public class PGConfigManager
    {
        // Length in bits of the Federal Bank's AES key.
        public const int PG_FED_ENCRYPTION_KEY = 128;
    }
}
