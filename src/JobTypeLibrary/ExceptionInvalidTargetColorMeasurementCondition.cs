/*
 * Exception that ProjectEditorHelper raises when a target color's densitometric measurement
 * condition differs from the one expected for its press side. It holds the color name and group
 * and both conditions. The target's own condition goes in TargetMeasurementCondition and the
 * expected one in ProjectMeasurementCondition; only the constructor sets them.
 */
using System;
using XRite.ColorEnumerations;

namespace JobTypeLibrary
{
    public class ExceptionInvalidTargetColorMeasurementCondition : Exception
    {
        private readonly string _colorName;
        private readonly string _colorGroup;

        public ExceptionInvalidTargetColorMeasurementCondition(string colorName, string colorGroup, DeviceMeasurementCondition targetMeasurementCondition, DeviceMeasurementCondition projectMeasurementCondition)
        {
            _colorName = colorName;
            _colorGroup = colorGroup;
            TargetMeasurementCondition = targetMeasurementCondition;
            ProjectMeasurementCondition = projectMeasurementCondition;
        }

        public DeviceMeasurementCondition TargetMeasurementCondition { get; private set; }
        public DeviceMeasurementCondition ProjectMeasurementCondition { get; private set; }

        public string ColorName
        {
            get { return _colorName; }
        }

        public string ColorGroup
        {
            get { return _colorGroup; }
        }
    }
}
