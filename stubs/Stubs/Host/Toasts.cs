// Stand-in for the host ERP's toast service contract and the result-to-toast model.
using MyApp.Common.Services;
using MyApp.Common.Wrapper;

namespace MyApp.Common.Services
{
    public enum AdsToastLevel
    {
        Success,
        Error,
    }

    public interface IAdsToastService
    {
        void ShowToast(string message, AdsToastLevel level);
    }
}

namespace MyApp.Common.Data.Models
{
    /// <summary>The toast that shows an operation's result: its first message, success or error.</summary>
    public class ResultToastModel
    {
        public ResultToastModel(Result<int> result)
        {
            ResultDescription = result.Messages.FirstOrDefault() ?? string.Empty;
            AdsToastLevel = result.Succeeded ? AdsToastLevel.Success : AdsToastLevel.Error;
        }

        public string ResultDescription { get; }
        public AdsToastLevel AdsToastLevel { get; }
    }
}
