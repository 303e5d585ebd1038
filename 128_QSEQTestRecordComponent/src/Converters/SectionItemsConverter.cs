/*
 * Turns the bound values into a flat list of SectionTreeViewModel nodes for a section tree,
 * keeping the order of the values. Each segment group ID becomes a visible, leaf-like node. An
 * abstract loop becomes one collapsed node whose Items are tuples of a label, its child sections
 * and the source section, one each for Handover and Measure. Null and unresolved values are
 * skipped, and the reverse conversion throws.
 */
using QSEQCtrl.Models;
using QSEQ_TestRecord_Schema;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;

namespace QSEQTestRecordComponent.Converters
{
    [ExcludeFromCodeCoverage]
    class SectionItemsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            List<object> listItemSource = new List<object>();
            // These lists are created once per call, outside the loop. Every abstract loop in the
            // values therefore adds to the same section lists and the same Items list.
            List<object> sectionsHandover = new List<object>();
            List<object> sectionsMeasure = new List<object>();
            List<Tuple<string, List<object>, object>> lstSubSectionTreeViewModels = new List<Tuple<string, List<object>, object>>();

            foreach (var item in values)
            {
                // UnsetValue is what WPF passes for a binding that has not resolved yet.
                if (item == null || item == DependencyProperty.UnsetValue)
                    continue;

                if (item is SectionsSectionSegmentGroupID[])
                {
                    foreach (var subItem in item as SectionsSectionSegmentGroupID[])
                    {
                        // The display name comes from the ID's Value, and the enabled flag is
                        // copied from the ID.
                        listItemSource.Add(new SectionTreeViewModel
                        {
                            Name = subItem.Value,
                            ObjectItem = subItem,
                            IsVisibility = Visibility.Visible, Enabled =  subItem.enabled,
                        });
                    }
                }
                else if (item is SectionsSectionAbstractLoop)
                {
                    SectionsSectionAbstractLoop abstractLoop = item as SectionsSectionAbstractLoop;

                    if (abstractLoop?.HandoverAbstractSection != null)
                    {
                        if (abstractLoop.HandoverAbstractSection.Sections != null)
                        {
                            foreach (var subItem in abstractLoop.HandoverAbstractSection.Sections)
                                sectionsHandover.Add(subItem);
                        }

                        // The Handover tuple is still added when Sections is null, and it then
                        // carries an empty list.
                        lstSubSectionTreeViewModels.Add(Tuple.Create("Handover", sectionsHandover, abstractLoop.HandoverAbstractSection as object));
                    }

                    if (abstractLoop?.MeasureAbstractSection != null)
                    {
                        if (abstractLoop.MeasureAbstractSection.Sections != null)
                        {
                            foreach (var subItem in abstractLoop.MeasureAbstractSection.Sections)
                                sectionsMeasure.Add(subItem);
                        }

                        lstSubSectionTreeViewModels.Add(Tuple.Create("Measure", sectionsMeasure, abstractLoop.MeasureAbstractSection as object));
                    }

                    // The loop node is added even if it has neither section, in which case Items
                    // is empty.
                    listItemSource.Add(new SectionTreeViewModel
                    {
                        Name = "Abstract Loop",
                        Items = lstSubSectionTreeViewModels,
                        IsVisibility = Visibility.Collapsed,
                        ObjectItem = abstractLoop as object
                    });
                }
            }

            return listItemSource;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
