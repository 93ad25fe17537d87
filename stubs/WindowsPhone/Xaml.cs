// Stands in for Silverlight's XAML reader: builds the element tree that a .xaml resource
// describes, as Application.LoadComponent does on the phone.
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class Xaml
    {
        internal static readonly XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";

        // The XAML that the assembly holds under that name, or null.
        internal static XElement Read(Assembly assembly, string name)
        {
            using (Stream stream = assembly.GetManifestResourceStream(name))
            {
                return stream == null ? null : XElement.Load(stream);
            }
        }

        // Sets the element's plain attributes and hooks its events on target, then builds its
        // children. Layout, styles, attached properties and theme resources are passed over.
        internal static void Build(object target, XElement element, object component)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.Name == x + "Name")
                    ((FrameworkElement)target).Name = attribute.Value;
                if (attribute.Name.Namespace != XNamespace.None || attribute.Value.StartsWith("{"))
                    continue;
                EventInfo handler = target.GetType().GetEvent(attribute.Name.LocalName);
                PropertyInfo property = target.GetType().GetProperty(attribute.Name.LocalName);
                if (handler != null)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                else if (property != null && property.PropertyType.IsAssignableFrom(typeof(string)))
                    property.SetValue(target, attribute.Value);
            }
            foreach (XElement child in element.Elements())
            {
                string[] parts = child.Name.LocalName.Split('.');
                if (parts.Length == 2)
                {
                    // Of the property elements, only a list that the stand-in has is filled.
                    if (target.GetType().GetProperty(parts[1])?.GetValue(target) is IList list)
                    {
                        foreach (XElement item in child.Elements())
                            list.Add(Create(item, component));
                    }
                }
                else if (target is Panel panel)
                    panel.Children.Add((UIElement)Create(child, component));
                else
                    ((ContentControl)target).Content = Create(child, component);
            }
        }

        static object Create(XElement element, object component)
        {
            string space = element.Name.NamespaceName.StartsWith("clr-namespace:")
                ? element.Name.NamespaceName.Substring("clr-namespace:".Length).Split(';')[0]
                : "System.Windows.Controls";
            object created = Activator.CreateInstance(typeof(Xaml).Assembly.GetType(space + "." + element.Name.LocalName, true));
            Build(created, element, component);
            return created;
        }
    }
}
