/*
 * Exposes the underlying Nevron widget and a testable container.
 */
using Nevron.Nov.UI;
using System;

namespace Renvenor.Entrapass.Web.UI
{
    public interface IWidget : IDisposable
    {
        NWidget GetWidget();
        TestableContainer GetTestableContainer();
    }
}
