namespace Midelio
{
    /// <summary>
    /// Config that one scene hands the next through GeneralEventSystem.
    /// </summary>
    public interface ISceneDTO
    {
    }
}
