/*
 * Throws VerifyException when the given condition is false; otherwise it does nothing.
 */
namespace utils
{
    public class MyAssert
    {
        public static void Verify(bool cond)
        {
            if (!cond)
            {
                throw new VerifyException();
            }
        }
    }
}
