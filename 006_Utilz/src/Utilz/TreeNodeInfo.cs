/*
 * Serializable per-node state that the tree save and load methods store in node tags.
 */
using System;

namespace Utilz
{
    [Serializable]
    public class TreeNodeInfo
    {
        public long datasize;
        public bool isFile;
        public int ImageIndex;
        public int SelectedImageIndex;
        public bool Expanded;
    }
}
