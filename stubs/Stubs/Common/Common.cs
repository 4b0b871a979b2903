// Stand-in for the host ERP's common library (MyApp.Common): result wrapper, enums and the enum
// extension that the plug-in calls.
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace MyApp.Common.Wrapper
{
    /// <summary>Outcome of an operation: success flag, messages and data.</summary>
    public class Result<T>
    {
        public bool Succeeded { get; set; }
        public List<string> Messages { get; set; } = new();
        public T Data { get; set; } = default!;

        public static Task<Result<T>> SuccessAsync(T data, string message) =>
            Task.FromResult(new Result<T> { Succeeded = true, Data = data, Messages = new List<string> { message } });

        public static Task<Result<T>> FailAsync(T data, string message) =>
            Task.FromResult(new Result<T> { Succeeded = false, Data = data, Messages = new List<string> { message } });
    }
}

namespace MyApp.Common.Enums
{
    public enum TipusInventariEnum
    {
        [Display(Name = "Actual")]
        Actual,
        [Display(Name = "Inventari a data fi")]
        InventariDataFi,
        [Display(Name = "Tancament de data")]
        TancamentDeData,
    }

    public enum TipusImpresioEnum
    {
        Caixa,
        DataTable,
        Llistat,
        Model1,
    }

    /// <summary>An inventory type with the text that the radio group shows.</summary>
    public class TipusInventariTypeWrapper
    {
        public TipusInventariEnum Type { get; set; }
        public string DisplayText { get; set; } = string.Empty;
    }
}

namespace MyApp.Common.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>The attribute of type T on the enum value's field, or null.</summary>
        public static T GetAttribute<T>(this Enum value) where T : Attribute =>
            value.GetType().GetField(value.ToString())!.GetCustomAttribute<T>()!;
    }
}
