using MyApp.Application;
using MyApp.BlazorServer.Abstractions.ViewControllers;

namespace MyApp.Regularitzacions.StdFormPlugin.Components;

public partial class RegularitzacioForm : RegularitzacioFormBase
{
    
}
