/// <summary>
/// One qualifying sub-level: its parent big level, names, score threshold, progress-bar span, and
/// links to the neighbouring sub-levels.
/// </summary>
public class QualifyingSmallLevel
{
    public int ID;
    public QualifyingBigLevel fatherLevel;
    public Qualifying_SmallLevel smallLevel = Qualifying_SmallLevel.Level3;
    public string Name = string.Empty;
    public string iconName = string.Empty;
    public string sharePicName = string.Empty;
    public int selfLevelPoint;
    public int ProgressPoint;

    public QualifyingSmallLevel formerLv;
    public QualifyingSmallLevel nextLv;
}
