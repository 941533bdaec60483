namespace ATSIICore.Jobs
{
    /// <summary>
    /// Where on the sheet a colour bar is printed. Top is the gripper edge and Bottom the tail
    /// edge: the editor saves Top and Bottom and its panels show gripper and tail.
    /// </summary>
    public enum EColorbarLocation
    {
        Left = 0,
        GripperEdge = 1,
        Top = GripperEdge,
        TailEdge = 2,
        Bottom = TailEdge
    }
}
