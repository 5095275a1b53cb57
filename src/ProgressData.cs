using System;
using System.Collections.Generic;

/// <summary>
/// The server's answer of type "selectProgress": the progress of every research project.
/// </summary>
[Serializable]
public class ProgressData
{
    public List<ProgressMsg> projectList = new List<ProgressMsg>();
}
