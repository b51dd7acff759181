using System.Threading;
namespace TorsaZa
{
    class DataOperate
    {
        private int runTime = 10;
        public DataOperate(int time)
        {
            runTime = time;
        }
        /// <summary>
        /// Blocks the calling thread for about runTime seconds, so call it from the worker's
        /// background thread. For example, with runTime 10, i = 3 reports 30.
        /// </summary>
        public void operating(System.ComponentModel.BackgroundWorker worker)
        {
            for (int i = 0; i < runTime; i++)
            {
                Thread.Sleep(1000);
                worker.ReportProgress(i * 100 / runTime);
            }
        }
    }
}
