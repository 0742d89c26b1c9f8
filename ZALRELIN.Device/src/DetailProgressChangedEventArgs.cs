/*
 * Progress arguments that also carry a current count and a total, and can derive the percentage
 * from them.
 */
namespace ZALRELIN.Device
{
    public class DetailProgressChangedEventArgs : CancelableProgressChangedEventArgs
    {
        private int current;
        private int total;

        public DetailProgressChangedEventArgs(int progressPercentage, object userState, int current, int total) : base(progressPercentage, userState)
        {
            this.current = current;
            this.total = total;
        }

        /// <summary>
        /// Computes the percentage as 100 * current / total in integer arithmetic, so current 3 and
        /// total 8 give 300 / 8 = 37; total must not be zero because it is the divisor.
        /// </summary>
        public DetailProgressChangedEventArgs(int current, int total, object userState) : this(((100 * current) / total), userState, current, total)
        {
        }

        public int Current
        {
            get
            {
                return this.current;
            }
        }

        public int Total
        {
            get
            {
                return this.total;
            }
        }
    }
}
