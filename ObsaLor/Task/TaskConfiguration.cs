/*
 * Builds named jobs from the "Jobs" configuration section. GetConfig asks ConfigurationManager for
 * that section and casts it, or returns null when the section is absent.
 * LoadValuesFromConfigurationXml walks the section's "job" elements, fills a Job from each
 * element's attributes, supplies defaults for missing schedule values, and stores the Job in Jobs
 * keyed by its name.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Configuration;

namespace ObsaLor.Task
{
  public class TaskConfiguration:ConfigurationBase
  {
    private Dictionary<string, Job> _Jobs = new Dictionary<string, Job>();


    public static TaskConfiguration GetConfig()
    {
      object section = ConfigurationManager.GetSection("Jobs");
      if (section != null)
      {
          return (TaskConfiguration)section;
      }
      return null;
    }

    public Dictionary<string,Job>Jobs {
        get { return _Jobs; }
        set { _Jobs = value; }
    }

 
    public void LoadValuesFromConfigurationXml(XmlNode node)
    {
      if (node == null)
      {
        return;
      }
      else {
        foreach (XmlNode childNode  in node.ChildNodes)
        {
          if (childNode.NodeType != XmlNodeType.Comment && childNode.Name == "job") {
            XmlAttributeCollection attrs = childNode.Attributes;
            Job job = new Job();
            // The name, interval, assembly and class attributes have no null check, so each job
            // element must carry all of them.
            job.Name = attrs["name"].Value;

            if (attrs["beginDate"] != null && attrs["beginDate"].Value.Trim() != string.Empty)
            {
              job.BeginDate =Convert.ToDateTime(attrs["beginDate"].Value);
            }
            else {
              // A blank or missing beginDate falls back to a fixed date, and a missing endDate
              // falls back to DateTime.MaxValue.
              job.BeginDate = Convert.ToDateTime("2008-1-1 11:11:11");
            }

            if (attrs["endDate"] != null && attrs["endDate"].Value.Trim() != string.Empty)
            {
                job.EndDate = Convert.ToDateTime(attrs["endDate"].Value);
            }
            else
            {
                job.EndDate = DateTime.MaxValue;
            }

            if (attrs["beginTime"] != null && attrs["beginTime"].Value.Trim() != string.Empty)
            {
              job.BeginTime = attrs["beginTime"].Value;
            }
            else {
              job.BeginTime = "1:00";
            }

            if (attrs["endTime"] != null && attrs["endTime"].Value.Trim() != string.Empty)
            {
                job.EndTime = attrs["endTime"].Value;
            }
            else
            {
                job.EndTime = "23:00";
            }

            // Interval must parse as an integer, or Convert.ToInt32 throws a FormatException.
            job.Interval = Convert.ToInt32(attrs["interval"].Value);                      

            job.AssemblyName = attrs["assembly"].Value;
            job.ClassName = attrs["class"].Value;

            // When names repeat, the first job read is kept and later ones are dropped.
            if (!_Jobs.ContainsKey(job.Name))
            {
              _Jobs.Add(job.Name, job);
            }
          }
        }
      }
    }
  }
}
