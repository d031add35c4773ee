// Stand-in for the phone's XAML loader: reads the views embedded in the app and builds them on the stand-in types.
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Media.Animation;
using System.Xml.Linq;

namespace System.Windows
{
    static class Xaml
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly Assembly Types = typeof(Xaml).Assembly;

        internal static XElement Read(string path)
        {
            using IO.Stream stream = Types.GetManifestResourceStream(path.Substring(path.LastIndexOf('/') + 1));
            return XElement.Load(stream);
        }

        internal static object Create(string path)
        {
            return Activator.CreateInstance(Type.GetType(Read(path).Attribute(X + "Class").Value));
        }

        // Attributes apply to the target; property elements (Owner.Member) only hold their children, any other element
        // is a new object of the type of its name.
        internal static void Load(object component, object target, XElement element)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.LocalName;
                if (attribute.Name == X + "Name")
                    (component as FrameworkElement)?.Names[attribute.Value] = target;
                if (attribute.IsNamespaceDeclaration || attribute.Name.Namespace != XNamespace.None)
                    continue;
                EventInfo handler = target.GetType().GetEvent(name);
                int dot = name.IndexOf('.');
                if (handler != null)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                else if (dot > 0)
                {
                    MethodInfo set = Named(name.Substring(0, dot)).GetMethod("Set" + name.Substring(dot + 1));
                    set.Invoke(null, [target, Convert(attribute.Value, set.GetParameters()[1].ParameterType)]);
                }
                else
                {
                    PropertyInfo property = target.GetType().GetProperty(name);
                    property.SetValue(target, Convert(attribute.Value, property.PropertyType));
                }
            }
            foreach (XElement child in element.Elements())
            {
                object created = target;
                if (!child.Name.LocalName.Contains('.'))
                {
                    created = Activator.CreateInstance(Named(child.Name.LocalName));
                    (target as Storyboard)?.Children.Add((DoubleAnimation)created);
                    (created as Storyboard)?.Scope = component as FrameworkElement;
                    (component as FrameworkElement)?.Elements.Add(created);
                }
                Load(component, created, child);
            }
        }

        /// <summary>
        /// Element names resolve to the first type in this assembly with that short name, ignoring
        /// XML namespaces, unlike the phone's loader, which maps them through the xmlns
        /// declarations.
        /// </summary>
        static Type Named(string name)
        {
            return Types.GetTypes().First(type => type.Name == name);
        }

        static object Convert(string text, Type type)
        {
            return type == typeof(object) ? text : TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
        }
    }
}
