/// <summary>
/// A part of a pooled object that recicleGameobjects restarts when the pool hands the object out again
/// and shuts down when it goes back.
/// </summary>
public interface IRecycle
{
    void Restart();
    void ShutDown();
}
