/*
 * Exception carrying the color name, color group and both calibration space types when a target
 * color's calibration space differs from the project's. ProjectEditorHelper.ValidateCalSpaceTypeOf
 * throws it only for target colors whose space is known. No message is passed to the base
 * Exception, so callers read the four properties.
 */
using System;
using XRite.ColorEnumerations;

namespace JobTypeLibrary
{
    public class ExceptionInvalidTargetColorCalSpace : Exception
    {
        private readonly string _colorName;
        private readonly string _colorGroup;
        private readonly ECalSpaceType _calSpaceType;
        private readonly ECalSpaceType _projectCalSpaceType;

        public ExceptionInvalidTargetColorCalSpace(string colorName, string colorGroup, ECalSpaceType targetColorCalSpaceType, ECalSpaceType projectCalSpaceType)
        {
            _colorName = colorName;
            _colorGroup = colorGroup;
            _calSpaceType = targetColorCalSpaceType;
            _projectCalSpaceType = projectCalSpaceType;
        }

        public string ColorName
        {
            get { return _colorName; }
        }

        public string ColorGroup
        {
            get { return _colorGroup; }
        }

        public ECalSpaceType TargetColorCalSpaceType
        {
            get { return _calSpaceType; }
        }

        public ECalSpaceType ProjectCalSpaceType
        {
            get { return _projectCalSpaceType; }
        }
    }
}
