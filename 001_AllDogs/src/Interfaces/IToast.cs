namespace AllDogs.Interfaces
{
    /// <summary>
    /// Platform hook for a long toast; used for the offline warning.
    /// </summary>
    public interface IToast
    {
        void LongAlert(string message);
    }
}
