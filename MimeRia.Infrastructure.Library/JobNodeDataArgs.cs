using System;
using MimeRia.Infrastructure.Interface.BusinessEntities;

namespace MimeRia.Infrastructure.Library
{
    /// <summary>
    /// Arguments that are passed when the user Saves a Job.
    /// </summary>
    public class JobNodeDataArgs : EventArgs
    {
        private PSJData psjData;
        /// <summary>
        /// Unique ID that identifies each node.
        /// </summary>
        public int UID;

        /// <summary>
        /// Primary key of the node.
        /// </summary>
        public int PrimaryKey;

        /// <summary>
        /// description of the Node.
        /// </summary>
        public string description;

        /// <summary>
        /// Type of node (Group, Job or Location)
        /// </summary>
        public PSJNodeType nodeType;

        /// <summary>
        /// Create a Arguments object w/ the User information.
        /// </summary>
        /// <param name="UID">Node UID</param>
        /// <param name="description">Node Description</param>
        /// <param name="nodeType">Node Type : PSJNodeType</param>
        public JobNodeDataArgs(int UID, string description, PSJNodeType nodeType, int primaryKey)
        {
            // This constructor leaves psjData null.
            this.UID = UID;
            this.description = description;
            this.nodeType = nodeType;
            PrimaryKey = primaryKey;
        }

        /// <summary>
        /// Create a Arguments object w/ the User information.
        /// </summary>
        /// <param name="psjData">PSJData</param>
        public JobNodeDataArgs(PSJData psjData)
        {
            // This constructor leaves UID, PrimaryKey, description and nodeType at their defaults.
            this.psjData = psjData;
        }

        /// <summary>
        /// To Get the PSJData object
        /// </summary>
        public PSJData PsjData
        {
            get
            {
                return psjData;
            }
        }
    }
}
