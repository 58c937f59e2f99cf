/*
 * Base for widget wrappers that also supports UI tests by reflecting over the instance's own
 * non-public fields. GetTestableContainer names a container after the runtime type with its role
 * suffix removed. It then fills the container with visible widgets of the listed testable types
 * and with a window field. CheckError scans the same widget fields for an error user class.
 * Subclasses can change which types count through GetTestableWidgetTypes and how names are built
 * through GetNameWithoutSuffix.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Nevron.Nov.UI;

using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
    public abstract class WidgetBase : Disposable, IWidget
    {
        /// <summary>
        /// Creates the main widget.
        /// </summary>
        /// <returns></returns>
        public abstract NWidget GetWidget();


        public virtual TestableContainer GetTestableContainer()
        {
            var type = this.GetType();
            
            TestableContainer testableContainer = new TestableContainer(GetNameWithoutSuffix(type.Name, type), this);
            FillTestableContainer(testableContainer);
            return testableContainer;
        }

        protected virtual void FillTestableContainer(TestableContainer testableContainer)
        {
            // Only non-public instance fields are read, and this reflection call does not return
            // private fields declared on base classes.
            foreach(var fieldInfo in this.GetType().GetFields(BindingFlags.NonPublic| BindingFlags.Instance))
            {
                if (typeof(NWidget).IsAssignableFrom(fieldInfo.FieldType))
                {
                    foreach (var testableType in GetTestableWidgetTypes())
                    {
                        // The first matching testable type decides, and the break means a field is
                        // added at most once.
                        if (testableType.IsAssignableFrom(fieldInfo.FieldType))
                        {
                            var widget = (NWidget)fieldInfo.GetValue(this);

                            // A null or hidden widget is skipped entirely and not added.
                            if (widget == null || !widget.IsVisible())
                                break;

                            // Gives an unnamed widget an id from its field name, so for a field
                            // _okButton the UserId becomes "_okButton"; this changes the widget
                            // itself.
                            if (string.IsNullOrWhiteSpace(widget.UserId))
                                widget.UserId = fieldInfo.Name;

                            testableContainer.Widgets.Add(widget);
                            break;
                        }
                    }
                }
                // Any non-null window field is stored, whether or not it is an open top-level
                // window; when there are several, a later field overwrites an earlier one.
                if (typeof(NWindow).IsAssignableFrom(fieldInfo.FieldType))
                {
                    var nativeWindow = (NWindow)fieldInfo.GetValue(this);
                    if (nativeWindow != null)
                    {
                        var tw = nativeWindow as NTopLevelWindow;
                        if (tw != null && tw.IsOpened)
                        {
                            testableContainer.Window = tw;
                        }
                        else
                        {
                            testableContainer.Window = nativeWindow;
                        }
                    }
				}
            }
        }

        public virtual bool CheckError()
        {
            foreach (var fieldInfo in this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (typeof(NWidget).IsAssignableFrom(fieldInfo.FieldType))
                {
                    foreach (var testableType in GetTestableWidgetTypes())
                    {
                        if (testableType.IsAssignableFrom(fieldInfo.FieldType))
                        {
                            var widget = (NWidget)fieldInfo.GetValue(this);

                            
                            // Returns true at the first testable widget whose own user class, or
                            // any descendant's, contains "ControlError"; null fields are skipped.
                            if(widget!=null && (widget.UserClass.Contains("ControlError") || widget.GetDescendants(new UserClassFilter("ControlError")).Count>0))
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        protected virtual string GetNameWithoutSuffix(string name, Type type)
        {
            // The checks run in order, so a type that is both a view and a control loses only
            // "View".
            if (typeof(IView).IsAssignableFrom(type))
            {
                name = name.TrimEnd("View");
            }
            else if (typeof(IControl).IsAssignableFrom(type))
            {
                name = name.TrimEnd("Control");
            }
            else if (typeof(NButtonBase).IsAssignableFrom(type))
            {
                name = name.TrimEnd("Button");
            }
            else if (typeof(NWidget).IsAssignableFrom(type))
            {
                // For other widgets the suffix is the type name minus its first character, so for
                // a type named NLabel the text "Label" is passed to TrimEnd.
                name = name.TrimEnd(type.Name.Substring(1));
            }
            return name;
        }

        protected virtual IEnumerable<Type> GetTestableWidgetTypes()
        {
            // Every button type deriving from NButtonBase counts through this single entry.
            yield return typeof(NButtonBase);

            yield return typeof(NCheckBox);
            yield return typeof(NComboBox);
            yield return typeof(NDateTimeBox);
            yield return typeof(NLabel);
            yield return typeof(NRadioButton);
            yield return typeof(NTab);
            yield return typeof(CTextBox);
            yield return typeof(NMaskedTextBox);
            yield return typeof(NDateTimeBox);

            yield return typeof(NStackPanel);
            yield return typeof(CTable);
        }
    }
}
