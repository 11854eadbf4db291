// Stand-in for the maker's CAD/CAM model reader (Norvalin.IO.CadCamModelIO): only its progress
// event, which the module's progress handler listens to.
namespace Norvalin.IO
{
    public class CadCamModelIO
    {
        public delegate void ProgressUpdateEventHandler(int currentProgress, int totalCount);

        public event ProgressUpdateEventHandler ProgressUpdate;

        /// <summary>
        /// Raised by the reader while it works: currentProgress of totalCount steps are done.
        /// </summary>
        public void OnProgressUpdate(int currentProgress, int totalCount)
        {
            ProgressUpdate?.Invoke(currentProgress, totalCount);
        }
    }
}
