using System;
using Calranex.Imc.Cmdlets;

namespace Calranex.Imc
{
    /// <summary>
    /// What the module's cmdlets offer for one managed-object class: the noun of its cmdlets, the
    /// verbs they have, the classes whose objects they take from the pipeline as parent, and the
    /// parents with which they accept -LimitScope.
    /// </summary>
    public class CmdletMeta
    {
        private string classId;
        private string noun;
        private Verb verb;
        private string[] pipelineClassId;
        private string[] limitScopeParents;

        internal CmdletMeta(string classId, string noun, Verb verb, string[] pipelineClassId, string[] limitScopeParents)
        {
            this.classId = classId;
            this.noun = noun;
            this.verb = verb;
            this.pipelineClassId = pipelineClassId;
            this.limitScopeParents = limitScopeParents;
        }

        public string ClassId
        {
            get { return classId; }
        }

        public string Noun
        {
            get { return noun; }
        }

        public Verb Verb
        {
            get { return verb; }
            internal set { verb = value; }
        }

        public string[] PipelineClassId
        {
            get { return pipelineClassId; }
        }

        public string[] LimitScopeParents
        {
            get { return limitScopeParents; }
        }
    }
}
