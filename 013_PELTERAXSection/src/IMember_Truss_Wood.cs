namespace PELTERA.XSection
{
    /// <summary>
    /// 木質の部材(MR_Member_Wood)とトラス(MR_Truss_Wood)の共通の型
    /// </summary>
    public interface IMember_Truss_Wood
    {
    }
}
