namespace AllDogs.Interfaces
{
    /// <summary>
    /// Platform hook for a long toast; used for the offline warning and a failed breed list load.
    /// </summary>
    public interface IToast
    {
        void LongAlert(string message);
    }
}
