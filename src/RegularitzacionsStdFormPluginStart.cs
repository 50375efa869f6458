namespace MyApp.Regularitzacions.StdFormPlugin;

using FluentValidation;
using MyApp.Regularitzacions.StdFormPlugin.Components;
using Microsoft.Extensions.DependencyInjection;

/// <summary>
/// Start of the plug-in: what a host calls to register its handlers, validators, controllers and
/// localization.
/// </summary>
public static class RegularitzacionsStdFormPluginStart
{
    public static IServiceCollection AddRegularitzacionsStdFormPlugin(this IServiceCollection services)
    {
        var assembly = typeof(RegularitzacionsStdFormPluginStart).Assembly;
        services.AddMediatR(cfg => cfg.RegisterServicesFromAssembly(assembly));
        services.AddValidatorsFromAssembly(assembly, includeInternalTypes: true);
        services.AddLocalization();
        services.AddTransient<RegularitzacioFormController>();
        services.AddTransient<RegularitzacioArticleFormController>();
        return services;
    }
}
