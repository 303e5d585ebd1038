/*
 * Turns the values of a multi-binding into a flat list of AlgorithmTreeViewModel nodes for a tree.
 * Each dynamic attribute value becomes its own node, labelled with its attributeName and carrying
 * the value as ObjectItem. An array of algorithm attributes becomes one node named "Attributes"
 * that holds the attributes as child items. Node order follows the order of values in the binding,
 * and an empty or unresolved binding yields an empty list. Conversion back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using QSEQCtrl.Models;
using QSEQ_TestRecord_Schema;

namespace QSEQTestRecordComponent.Converters
{
    class AlgorithmItemsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var list = new List<object>();
            var attributesList = new List<QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute>();
            foreach (var value in values)
            {
                // UnsetValue arrives while a binding source has not resolved yet, so it is skipped
                // like null and produces no node.
                if (value == null ||value == DependencyProperty.UnsetValue)
                    continue;
                if (value is QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue[])
                {
                    var dynamicList = value as QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue[];
                    foreach (var dynamicObj in dynamicList)
                    {
                        var viewModel = new AlgorithmTreeViewModel
                        {
                            Name = dynamicObj.attributeName,
                            ObjectItem = dynamicObj
                        };
                        list.Add(viewModel);
                    }
                }else if (value is QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute[])
                {
                    var attrList = value as QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute[];
                    foreach (var item in attrList)
                    {
                        attributesList.Add(item);
                    }
                    var innerViewModel = new AlgorithmTreeViewModel
                    {
                        Name = "Attributes",
                        Items = attributesList
                    };
                    list.Add(innerViewModel);
                }
            }
            return list;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
