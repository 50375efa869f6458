// Stand-in for Blazored.FluentValidation, which no registry serves: only the members this project calls.
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace Blazored.FluentValidation;

/// <summary>Validates the cascaded EditContext's model with the IValidator registered for it in DI.</summary>
public class FluentValidationValidator : ComponentBase, IDisposable
{
    /// <summary>
    /// Ignored in this stub, which only asks DI for IValidator&lt;T&gt; of the model type;
    /// Blazored.FluentValidation also scans assemblies for a validator unless this is true.
    /// </summary>
    [Parameter] public bool DisableAssemblyScanning { get; set; }
    [CascadingParameter] private EditContext EditContext { get; set; }
    [Inject] private IServiceProvider Services { get; set; }

    private EditContext attached;
    private IValidator validator;
    private ValidationMessageStore store;

    protected override void OnParametersSet()
    {
        if (EditContext == attached) return;
        Detach();
        attached = EditContext;
        if (attached == null) return;
        var type = typeof(IValidator<>).MakeGenericType(attached.Model.GetType());
        validator = Services.GetService(type) as IValidator;
        if (validator == null) return;
        store = new ValidationMessageStore(attached);
        attached.OnValidationRequested += OnValidationRequested;
        attached.OnFieldChanged += OnFieldChanged;
    }

    private void OnValidationRequested(object sender, ValidationRequestedEventArgs e)
    {
        store.Clear();
        foreach (var error in Validate())
            store.Add(new FieldIdentifier(attached.Model, error.PropertyName), error.ErrorMessage);
        attached.NotifyValidationStateChanged();
    }

    private void OnFieldChanged(object sender, FieldChangedEventArgs e)
    {
        var field = e.FieldIdentifier;
        if (!ReferenceEquals(field.Model, attached.Model)) return;
        store.Clear(field);
        foreach (var error in Validate().Where(x => x.PropertyName == field.FieldName))
            store.Add(field, error.ErrorMessage);
        attached.NotifyValidationStateChanged();
    }

    private IEnumerable<global::FluentValidation.Results.ValidationFailure> Validate() =>
        validator.Validate(new ValidationContext<object>(attached.Model)).Errors;

    private void Detach()
    {
        if (attached != null && validator != null)
        {
            attached.OnValidationRequested -= OnValidationRequested;
            attached.OnFieldChanged -= OnFieldChanged;
            store.Clear();
        }
        validator = null;
        store = null;
    }

    public void Dispose() => Detach();
}
