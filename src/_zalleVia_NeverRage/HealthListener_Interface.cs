namespace _zalleVia_NeverRage
{
    /// <summary>
    /// A health display that is handed the entity whose health it shows.
    /// </summary>
    public interface HealthListener_Interface
    {
        void ReceiveDataFor(Entity entityScript);
    }
}
