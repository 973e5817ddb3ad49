/*
 * Keeps one alert flag per device as a list of form id, device id and flag, and raises
 * NewEventForm with the form id each time SetAlert stores a flag.
 */
using System;
using System.Collections.Generic;

namespace ScadaProj
{
  public class DevAlert : List<DevAlert>
  {
    public string IdForm { get; set; }

    public string IdDev { get; set; }

    public bool Alert { get; set; }

    public event EventHandler<string> NewEventForm;

    public DevAlert() { }

    public DevAlert(string IdForm,string IdDev, bool Alert)
    {
      this.IdForm = IdForm;
      this.IdDev = IdDev;
      this.Alert = Alert;
    }

    public void Add(string IdForm, string IdDev, bool Alert)
    {
      // Past 5,000,000 entries the oldest is dropped before adding, so the list peaks at
      // 5,000,001.
      if (this.Count > 5000000) RemoveAt(0);
      this.Add(new DevAlert(IdForm, IdDev, Alert));
    }

    public void SetAlert(ScadaObjDev dev,  bool alert)
    {
      if(this.Count==0) Add(dev.FormId.ToString(), dev.MyId.ToString(), alert);
      // Updates the device's entry, or appends one once the last entry fails to match; an empty
      // list gets its entry first and the loop then finds it, so the event fires once.
      for (int i = 0; i < Count;i++)
        if (this[i].IdDev== dev.MyId.ToString())
        {
          this[i].Alert = alert;
          if (NewEventForm != null) NewEventForm(this, dev.FormId.ToString());
          break;
        }
       else  if((i==Count-1)&& (this[i].IdDev != dev.MyId.ToString()))
      {
            Add(dev.FormId.ToString(), dev.MyId.ToString(), alert);
            if (NewEventForm != null) NewEventForm(this, dev.FormId.ToString());
            break;
      }
    }
  }
}
