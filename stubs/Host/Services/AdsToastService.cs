// Stand-in for the host ERP's toast service: keeps the messages that the layout shows.
using MyApp.Common.Services;

namespace MyApp.Host.Services;

public class AdsToastService : IAdsToastService
{
    public List<(string Message, AdsToastLevel Level)> Toasts { get; } = new();

    public event Action? Changed;

    public void ShowToast(string message, AdsToastLevel level)
    {
        Toasts.Add((message, level));
        Changed?.Invoke();
    }
}
