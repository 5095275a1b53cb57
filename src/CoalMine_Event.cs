/*
 * Describes a coal mine accident. The copy constructor gives each mine its own instance, so
 * counting its year down does not change the shared template entry.
 */
using UnityEngine;

public class CoalMine_Event
{
    public int event_K;
    public int year;//禁止生产年数
    public string event_name = string.Empty;
    public string event_description = string.Empty;
    public CoalMine_Event()
    {

    }

    public CoalMine_Event(CoalMine_Event t_CoalMine_Event)
    {
        event_name = t_CoalMine_Event.event_name;
        event_description = t_CoalMine_Event.event_description;
        event_K = t_CoalMine_Event.event_K;
        year = t_CoalMine_Event.year;
    }
}
