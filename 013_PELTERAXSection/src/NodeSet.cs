namespace PELTERA.XSection
{
    /// <summary>
    /// A pair of end nodes with the span length between them; all three values can be reassigned.
    /// </summary>
    public class NodeSet
    {
        public int NodeI { get; set; }
        public int NodeJ { get; set; }
        public double Length { get; set; }

        public NodeSet( int nodeI,int nodeJ,double length)
        {
            NodeI = nodeI;
            NodeJ = nodeJ;
            Length = length;
        }
    }
}
