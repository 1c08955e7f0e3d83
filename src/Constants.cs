/*
 * Holds a fixed link that the application uses for donations.
 */
namespace myDesktop_Online
{
    abstract class Constants
    {
        public const string DONATE_LINK = "http://www.donations.example/software/donate";
    }
}
