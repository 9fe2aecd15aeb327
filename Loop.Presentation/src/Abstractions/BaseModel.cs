/*
 * Empty abstract base that gives models the property change support of ObservableObject.
 */
using Loop.Framework.Core.Mvvm;

namespace Loop.Presentation.Abstractions
{
    public abstract class BaseModel : ObservableObject
    {
        protected BaseModel()
        { }
    }
}
