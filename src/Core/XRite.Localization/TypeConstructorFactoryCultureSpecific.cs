using System;
using System.Globalization;

namespace XRite.Localization
{
    /// <summary>
    /// Creates instances of a type, preferring a variant made for the current UI culture: a type
    /// of the same name with the culture's suffix (e.g. ProfilingViewer_ja) in the same assembly.
    /// </summary>
    public class TypeConstructorFactoryCultureSpecific
    {
        private readonly Type _baseType;
        private Type _typeToCreate;

        public TypeConstructorFactoryCultureSpecific(Type type)
        {
            _baseType = type;
        }

        /// <summary>
        /// Chooses the type to create: the full culture's variant, then the language's, then the
        /// type itself.
        /// </summary>
        public void Initialize()
        {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            _typeToCreate = FindVariant(culture.Name.Replace('-', '_'))
                ?? FindVariant(culture.TwoLetterISOLanguageName)
                ?? _baseType;
        }

        /// <summary>
        /// A new instance of the chosen type, made with its parameterless constructor.
        /// </summary>
        public object GetCreatedType()
        {
            if (_typeToCreate == null)
            {
                Initialize();
            }
            return Activator.CreateInstance(_typeToCreate);
        }

        private Type FindVariant(string suffix)
        {
            if (string.IsNullOrEmpty(suffix))
            {
                return null;
            }
            Type variant = _baseType.Assembly.GetType(_baseType.FullName + "_" + suffix);
            return (variant != null && _baseType.IsAssignableFrom(variant)) ? variant : null;
        }
    }
}
