/*
 * Holds one row of job list data as plain settable strings. This covers visible columns such as
 * status, name, user, size and progress, plus values for identifiers, attribute names, four class
 * name slots, action items, a checkbox and a thumbnail. Counts, priorities and dates are also
 * strings, so they arrive already formatted and are never parsed or validated here.
 */
using System;

namespace MelnoRel.net.ViewModel
{
  public class MainJobsVm
  {
    public string Status { get; set; }
    public string Name { get; set; }
    public string User { get; set; }
    public string Prio { get; set; }
    public string Copies { get; set; }
    public string Size { get; set; }
    public string Type { get; set; }
    public string LastModified { get; set; }
    public string Progress { get; set; }
    public string Softproof { get; set; }
    public string Certified { get; set; }
    public string TableHeader { get; set; }
    public string ActionMenu { get; set; }
    public string IdAttribute { get; set; }
    public string JobIdAttribute { get; set; }
    public string QueueIdAttribute { get; set; }
    public string PrinterIdAttribute { get; set; }
    public string NameAttribute { get; set; }
    public string ClassName1 { get; set; }
    public string ClassName2 { get; set; }
    public string ClassName3 { get; set; }
    public string ClassName4 { get; set; }
    public string ActionItems { get; set; }
    public string CheckBox { get; set; }
    public string Thumbnail { get; set; }
  }
}
