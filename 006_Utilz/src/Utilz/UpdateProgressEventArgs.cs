/*
 * Carries a progress count, its maximum and an info text for progress events.
 */
using System;

namespace Utilz
{
    public class UpdateProgressEventArgs : EventArgs
    {
        public int progress;
        public int max;
        public string info;
    }
}
