public partial class UIController
{
    //每年开局的事件
    public delegate void DelAppointment();
    /// <summary>
    /// Both per-year events are raised only by OnClickNextYear, each behind a null check, and only
    /// while the year is within year_Max.
    /// </summary>
    public static event DelAppointment AppointmentSpecialEventForEveryYear=null;
    //年代预约事件
    public static event DelAppointment ExtraAppointmentEventForEveryYear = null;

}
