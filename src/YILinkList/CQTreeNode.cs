namespace YILinkList
{
    // One question of a question list: pParent is the previous question, pQTree the next one
    class CQTreeNode
    {
        public CQTreeNode pParent;
        public CQTreeNode pQTree;
        public int FileNumber;
        public long FilePtrOffset;
        public long PtrSize;
        public long QFlag;
        public bool bOpen;
    }
}
