/*
 * One-way cancel flag: Cancel sets it for good, and every token taken from Token reads it live,
 * including tokens handed out before the call.
 */
namespace Utils
{
    public class CancellationTokenSource
    {
        private bool canceled = false;
        
        public CancellationToken Token
        {
            get { return new CancellationToken(this); }
        }
        
        public bool IsCancelationRequested
        {
            get { return canceled; }
        }
        
        public void Cancel()
        {
            canceled = true;
        }
    }
}
