// Stand-in for the maker's Norvalin.Commons.WindowHandleContainer: wraps a native window handle.
namespace Norvalin.Commons
{
    public class WindowHandleContainer
    {
        public WindowHandleContainer(System.IntPtr handle)
        {
            Handle = handle;
        }

        public System.IntPtr Handle { get; }
    }
}
