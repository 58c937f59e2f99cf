/*
 * Exposes a view's parameters as string pairs that can be read out and set back.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.Framework.Interfaces
{
  public interface IDockViewable
  {
    IDictionary<string, string> GetParameters();
    void SetParameters(IDictionary<string, string> parameters);
  }
}
