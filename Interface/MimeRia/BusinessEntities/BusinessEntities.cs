using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using MimeRia.Infrastructure.Interface.BusinessEntities.Constants;

namespace MimeRia.Infrastructure.Interface.BusinessEntities
{
    /// <summary>What is to be done with an entity when it is saved.</summary>
    public enum EntityAction
    {
        Unchanged,
        Update
    }

    /// <summary>The kind of a node of the project-site-job tree.</summary>
    public enum PSJNodeType
    {
        Group,
        Job,
        Location
    }

    /// <summary>A node of the project-site-job tree.</summary>
    public class PSJData
    {
        public int UID { get; set; }
        public string Description { get; set; }
        public PSJNodeType NodeType { get; set; }
        public PSJData Parent { get; set; }

        /// <summary>A new entity of the node's kind: a site for a location, a job for a job.</summary>
        public PSJBase NewEntity()
        {
            return NodeType == PSJNodeType.Location ? new Site() : NodeType == PSJNodeType.Job ? new Job() : new PSJBase();
        }
    }

    /// <summary>An entity shown as a node of the project-site-job tree.</summary>
    public class PSJBase
    {
        public int UID { get; set; }
        public string Description { get; set; }

        public void CopyFromPsjData(PSJData data)
        {
            UID = data.UID;
            Description = data.Description;
        }
    }

    public class Site : PSJBase
    {
        public int SiteID { get; set; }
        public JobCollection JobCollection { get; set; }
    }

    public class SiteCollection : List<Site>
    {
    }

    public class Job : PSJBase
    {
        /// <summary>The UID of the job's site.</summary>
        public int ParentID { get; set; }
        public Status Status { get; set; }
        public JobProcessCollection JobProcessCollection { get; set; }
    }

    public class JobCollection : List<Job>
    {
    }

    /// <summary>A step of a job's workflow, with its dates and status.</summary>
    public class JobProcess
    {
        public int JobProcessID { get; set; }
        public Process Process { get; set; }
        public ProcessStatus ProcessStatus { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        /// <summary>Not stored: a stored process is unchanged.</summary>
        [XmlIgnore]
        public EntityAction EntityAction { get; set; }
    }

    public class JobProcessCollection : List<JobProcess>
    {
        /// <summary>The processes whose property of that name equals the value.</summary>
        public JobProcessCollection FindBy(string propertyName, object value)
        {
            JobProcessCollection found = new JobProcessCollection();
            found.AddRange(FindAll(delegate(JobProcess p) { return Equals(typeof(JobProcess).GetProperty(propertyName).GetValue(p, null), value); }));
            return found;
        }
    }

    /// <summary>A kind of workflow step, such as Shipping.</summary>
    public class Process
    {
        public string ProcessName { get; set; }
    }

    public class ProcessStatus
    {
        public string ProcessStatusName { get; set; }
    }
}
