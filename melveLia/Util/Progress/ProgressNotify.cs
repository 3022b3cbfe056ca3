namespace melveLia.Util.Progress
{
    /// <summary>Reports how far a long task is: Position of Count steps done.</summary>
    public class ProgressNotifyArgs : System.EventArgs
    {
        public ProgressNotifyArgs(int position, int count)
        {
            Position = position;
            Count = count;
        }

        public int Position { get; private set; }
        public int Count { get; private set; }
    }

    public delegate void ProgressNotify(ProgressNotifyArgs args);
}
