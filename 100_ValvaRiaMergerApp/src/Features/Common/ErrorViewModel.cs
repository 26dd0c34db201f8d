/*
 * Immutable holder for one error message, set once through the constructor.
 */
namespace Valvaria.Merger.App.Features.Common
{
    internal class ErrorViewModel
    {
        public ErrorViewModel(string error)
        {
            Error = error;
        }

        public string Error { get; }
    }
}
