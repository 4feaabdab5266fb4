/*
 * Platform hook awaited by the main page's toolbar button.
 */
using System.Threading.Tasks;

namespace AllDogs.Interfaces
{
    public interface IRateApp
    {
        Task GoAsync();
    }
}
