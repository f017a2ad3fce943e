using System.Collections.Generic;
using renrara.Revit.ObjectLite;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// A shared parameter definition of the shared parameter file, by name and parameter group.
    /// </summary>
    public class RevitDefinition : BaseElement
    {
        public RevitDefinition(string name, RevitCategory group, string groupTypeId)
        {
            Name = name;
            Group = group;
            GroupTypeId = groupTypeId;
        }

        /// <summary>The parameter group the definition is placed in.</summary>
        public RevitCategory Group { get; set; }

        /// <summary>The ForgeTypeId string of the definition's group.</summary>
        public string GroupTypeId { get; set; }
    }

    /// <summary>
    /// A group of the shared parameter file with its definitions.
    /// </summary>
    public class RevitDefinitionGroup : BaseElement
    {
        public RevitDefinitionGroup(string name, bool isReadOnly, List<RevitDefinition> definitions)
        {
            Name = name;
            IsReadOnly = isReadOnly;
            Definitions = definitions ?? new List<RevitDefinition>();
        }

        public bool IsReadOnly { get; set; }

        public List<RevitDefinition> Definitions { get; set; }
    }
}
