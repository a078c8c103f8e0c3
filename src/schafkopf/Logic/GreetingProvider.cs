/*
 * Supplies one fixed greeting string through a static method, so callers need no instance.
 */
namespace schafkopf.Logic
{
    public class GreetingProvider
    {
        public static string gettext()
        {
            return "huhu";
        }
    }
}
