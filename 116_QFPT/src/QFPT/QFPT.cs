using System.Collections.Generic;

namespace QFPT
{
    /// <summary>
    /// The package tool's set of components: the component editor hands over the components of a
    /// file after it saved it, and they replace the ones read earlier from that file.
    /// </summary>
    public class QFPT
    {
        private List<ELBERIAComponent> componentList = new List<ELBERIAComponent>();

        public List<ELBERIAComponent> ComponentList
        {
            get { return componentList; }
        }

        public void UpdateELBERIAComponentList(List<ELBERIAComponent> elberiaComponentList)
        {
            foreach (ELBERIAComponent component in elberiaComponentList)
            {
                componentList.RemoveAll(c => c.file == component.file);
            }
            componentList.AddRange(elberiaComponentList);
        }
    }
}
