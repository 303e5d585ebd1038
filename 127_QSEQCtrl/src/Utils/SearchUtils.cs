using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using QSEQ_TestRecord_Schema;
using System.Globalization;

namespace QSEQCtrl.Utils
{
    public static class SearchUtils
    {
        // 1. Buscas associadas ao conteúdo dos "testPlans"
        
        /// <summary>
        /// Irá retornar a lista de testPlans que possuam um testPlan com um determinado "ID".
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="valueToBeSearched">Apontador para o "ID" a ser comparado.</param>
        /// <returns>Retorna a lista de testPlans que possua o respetivo "ID" a ser comparado.</returns>
        public static List<QSEQTestRecordTestPlan> SearchTestPlan(QSEQTestRecord testRecord, string valueToBeSearched)
        {
            if (testRecord.TestPlans == null)
            {
                return new List<QSEQTestRecordTestPlan>();
            }

            // The comparison is case-insensitive because both sides are lower-cased, and plans
            // with a null ID never match. valueToBeSearched must not be null.
            return testRecord.TestPlans.ToList()
                .Where(testPlan => testPlan.ID != null ? testPlan.ID.ToLower().Equals(valueToBeSearched.ToLower()): false).ToList();
        }

        /// <summary>
        /// Irá procurar um determinado testPlan através de um testPlan, tech, segunda ou banda de um testplan, dar precedência a testPlanTech, testPlanTechSequence, testPlanTechSequenceBand e testPlanTechSequenceBandSectionGroupID. 
        /// Devolverá os índices de acesso bem como o testPlan encontrado na pesquisa.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="tech">Apontador para a tecnologia de um testPlan.</param>
        /// <param name="sequence">Apontador para a sequência de um testPlan.</param>
        /// <param name="band">Apontador para a banda de um testPlan.</param>
        /// <param name="sectionGroupId">Apontador para a secção da banda de um testPlan.</param>
        /// <returns>Retorna os índices de acesso e o testplan encontrado na pesquisa</returns>
        public static Tuple<QSEQTestRecordTestPlan, List<int>> SearchTestPlan(QSEQTestRecord testRecord, QSEQTestRecordTestPlanTech tech = null,
            QSEQTestRecordTestPlanTechSequence sequence = null, QSEQTestRecordTestPlanTechSequenceBand band = null,
            QSEQTestRecordTestPlanTechSequenceBandSectionGroupID sectionGroupId = null)
        {
            // The index path is built from the outermost container inward. Its length matches the
            // depth of the deepest argument given, and the deepest element's own index is not
            // included. For example, a sectionGroupId yields [testPlan, tech, sequence, band], a
            // band yields [testPlan, tech, sequence], and a tech alone yields [testPlan].
            List<int> indexes = new List<int>();
            QSEQTestRecordTestPlan testPlan = null;

            // Parents are resolved from the deepest argument upward, so a deeper argument replaces
            // any shallower one the caller passed. A band passed together with a sectionGroupId is
            // overwritten by the band that owns that sectionGroupId.
            if(sectionGroupId != null)
            {
                band = SearchBandBySectionGroupId(testRecord, sectionGroupId);
            }

            // Each resolve step calls a helper that ends in First(), so the element passed in must
            // belong to this testRecord. Otherwise the lookup throws instead of returning null.
            if (band != null)
            {
                sequence = SearchSequenceByBand(testRecord, band);
            }

            if (sequence != null)
            {
                tech = SearchTechBySequence(testRecord, sequence);
            }

            // When no argument is given, every step is skipped, and the method returns a null
            // testPlan with an empty index list.
            if (tech != null)
            {
                testPlan = SearchTestPlanByTech(testRecord, tech);
                // FindIndex matches with Equals on the generated types and returns -1 when nothing
                // matches.
                indexes.Add(testRecord.TestPlans.ToList().FindIndex(testPlanObject => testPlanObject.Equals(testPlan)));
            }

            // The tech index is only needed when the caller started at sequence depth or deeper.
            // In that case tech and testPlan were both resolved above.
            if (sequence != null)
            {
                indexes.Add(testPlan.Tech.ToList().FindIndex(techObject => techObject.Equals(tech)));
            }

            // The sequence's position inside its tech is added only for band depth or deeper.
            if (band != null)
            {
                indexes.Add(tech.Sequence.ToList().FindIndex(sequenceObject => sequenceObject.Equals(sequence)));
            }

            // The band's position inside its sequence is added only when the search started from a
            // sectionGroupId.
            if (sectionGroupId != null)
            {
                indexes.Add(sequence.Band.ToList().FindIndex(bandObject => bandObject.Equals(band)));
            }

            return new Tuple<QSEQTestRecordTestPlan, List<int>>(testPlan, indexes);
        }

        /// <summary>
        /// Irá encontrar um testPlan através de uma determinada tecnologia.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="tech">Apontador para a tecnologia de um testPlan.</param>
        /// <returns>Retorna o primeiro testPlan encontrado através da pesquisa da tecnologia especificada.</returns>
        public static QSEQTestRecordTestPlan SearchTestPlanByTech(QSEQTestRecord testRecord, QSEQTestRecordTestPlanTech tech)
        {
            // First() throws when no test plan lists this tech, so the tech must belong to
            // testRecord. Contains compares with Equals, and testPlans with a null Tech array are
            // skipped.
            return testRecord.TestPlans.Where(testPlan => testPlan.Tech != null ? testPlan.Tech.Contains(tech) : false).First();
        }


        // 2. Buscas associadas ao conteúdo das "Techs"

        /// <summary>
        /// Irá procurar uma determinada tecnologia com base num valor especificado para a procura.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="valueToBeSearched">Apontador contendo o valor a ser pesquisado</param>
        /// <returns>Retorna uma lista de tecnologias que combinem com o valor pesquisado.</returns>
        public static List<QSEQTestRecordTestPlanTech>SearchTech(QSEQTestRecord testRecord, string valueToBeSearched)
        {
            if (testRecord.TestPlans == null)
            {
                return new List<QSEQTestRecordTestPlanTech>();
            }

            // A tech matches when its name, enabled, carrier counts, default start or stop names,
            // or AbstractConfig match. Enum-like and text fields are compared case-insensitively
            // through ToString. Techs from plans with a null Tech array are skipped.
            return testRecord.TestPlans.ToList().SelectMany(testPlan => testPlan.Tech != null ? testPlan.Tech.ToList() : new List<QSEQTestRecordTestPlanTech>())
                .Where(tech => {
                    if(tech.name.ToString().ToLower().Equals(valueToBeSearched.ToLower()))
                    {
                        return true;
                    }

                    if (tech.enabled.ToString().ToLower().Equals(valueToBeSearched.ToLower()))
                    {
                        return true;
                    }

                    // Carrier counts are compared as exact text, and only when their Specified
                    // flag is set, so a value the XML never set does not match.
                    if (tech.dlCarriers.ToString().Equals(valueToBeSearched) && tech.dlCarriersSpecified)
                    {
                        return true;
                    }

                    if (tech.ulCarriers.ToString().Equals(valueToBeSearched) && tech.ulCarriersSpecified)
                    {
                        return true;
                    }

                    if (tech.defaultSequenceStart != null ? tech.defaultSequenceStart.ToLower().Equals(valueToBeSearched.ToLower()): false)
                    {
                        return true;
                    }

                    if (tech.defaultSequenceStop != null ? tech.defaultSequenceStop.ToLower().Equals(valueToBeSearched.ToLower()) : false)
                    {
                        return true;
                    }

                    // A tech without AbstractConfig matches only through the fields above.
                    if (tech.AbstractConfig == null)
                    {
                        return false;
                    }

                    return SearchAbstractConfig(tech.AbstractConfig, valueToBeSearched);
                }).ToList();
        }

        /// <summary>
        /// Irá encontrar uma determinada tecnologia através de uma sequência especificada
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="sequence">Apontador para a sequência de um testPlan</param>
        /// <returns>Retorna a primeira tecnologia encontrada a contar com a sequência especificada</returns>
        public static QSEQTestRecordTestPlanTech SearchTechBySequence(QSEQTestRecord testRecord, QSEQTestRecordTestPlanTechSequence sequence)
        {
            return testRecord.TestPlans.SelectMany(testPlan => testPlan.Tech != null ? testPlan.Tech.ToList() : new List<QSEQTestRecordTestPlanTech>())
                .Where(tech => tech.Sequence != null ? tech.Sequence.Contains(sequence) : false).First();
        }

        public static QSEQTestRecordTestPlanTech SearchTechByBand(QSEQTestRecord testRecord, QSEQTestRecordTestPlanTechSequenceBand band)
        {
            return testRecord.TestPlans.SelectMany(testPlan => testPlan.Tech != null ? testPlan.Tech.ToList() : new List<QSEQTestRecordTestPlanTech>())
                .Where(tech => (tech.Sequence != null ? tech.Sequence.ToList() : new List<QSEQTestRecordTestPlanTechSequence>()).Any(sequence => sequence.Band != null ? sequence.Band.Contains(band) : false)).First();
        }

        /// <summary>
        /// Essa busca irá condensar todas as propriedades de "DefaultSequenceStart" e "DefaultSequenceStop" que são tipos String em uma única coleção, para que seja possível uma pesquisa em simultâneo entre o conteúdo de todas as tecnologias. 
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <returns>Retorna uma lista de valores associados as respetivas propriedades.</returns>
        public static List<string> SearchTechAttributes(QSEQTestRecord testRecord)
        {
            // SectionGroups is read here without a null check, so the record must contain section
            // groups before this is called.
            List<string> sectionGroupList = testRecord.SectionGroups.Select(sectionGroup => sectionGroup.ID).ToList();
            // The result holds the defaultSequenceStart and defaultSequenceStop names of every
            // tech, minus any name that equals a section group ID. Union removes duplicates, so a
            // name used by several techs, or as both a start and a stop, appears once. Starts come
            // first in order of first appearance, then any stops not already listed.
            return testRecord.TestPlans == null ? new List<string>() : testRecord.TestPlans.ToList().SelectMany(testPlan => testPlan.Tech != null ? testPlan.Tech.ToList(): new List<QSEQTestRecordTestPlanTech>()).Where(tech => tech.defaultSequenceStart != null && !sectionGroupList.Contains(tech.defaultSequenceStart)).Select(tech => tech.defaultSequenceStart)
                .Union(testRecord.TestPlans != null ? testRecord.TestPlans.ToList().SelectMany(testPlan => testPlan.Tech != null ? testPlan.Tech.ToList() : new List<QSEQTestRecordTestPlanTech>()).Where(tech => tech.defaultSequenceStop != null && !sectionGroupList.Contains(tech.defaultSequenceStop)).Select(tech => tech.defaultSequenceStop): new List<string>()).ToList();
        }


        // 3. Buscas associadas ao conteúdo das Sequências
        /// <summary>
        /// Irá procurar uma determinada sequência com base num valor especificado para a procura.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="valueToBeSearched">Apontador contendo o valor a ser pesquisado</param>
        /// <returns>Retorna uma lista de sequências que combinem com o valor pesquisado.</returns>
        public static List<QSEQTestRecordTestPlanTechSequence> SearchSequence(QSEQTestRecord testRecord, string valueToBeSearched)
        {
            if (testRecord.TestPlans == null)
            {
                return new List<QSEQTestRecordTestPlanTechSequence>();
            }

            // Optional fields count only when their Specified flag is set. testMode and enabled
            // are always compared.
            return testRecord.TestPlans.ToList().SelectMany(testPlan => testPlan.Tech != null ? testPlan.Tech.ToList(): new List<QSEQTestRecordTestPlanTech>()).SelectMany(tech => tech.Sequence != null ? tech.Sequence.ToList() : new List<QSEQTestRecordTestPlanTechSequence>())
                .Where(sequence => {
                    if (sequence.testMode.ToString().ToLower().Equals(valueToBeSearched.ToLower())) {
                        return true;
                    }

                    if (sequence.enabled.ToString().ToLower().Equals(valueToBeSearched.ToLower())) {
                        return true;
                    }

                    if (sequence.txSelfTest.ToString().ToLower().Equals(valueToBeSearched.ToLower()) && sequence.txSelfTestSpecified) {
                        return true;
                    }

                    if (sequence.rxSelfTest.ToString().ToLower().Equals(valueToBeSearched.ToLower()) && sequence.rxSelfTestSpecified) {
                        return true;
                    }

                    if (sequence.triggerType.ToString().ToLower().Equals(valueToBeSearched.ToLower()) && sequence.triggerTypeSpecified) {
                        return true;
                    }

                    if (sequence.ignoreDefaultSequenceStart.ToString().ToLower().Equals(valueToBeSearched.ToLower()) && sequence.ignoreDefaultSequenceStartSpecified) {
                        return true;
                    }

                    if (sequence.ignoreDefaultSequenceStop.ToString().ToLower().Equals(valueToBeSearched.ToLower()) && sequence.ignoreDefaultSequenceStopSpecified) {
                        return true;
                    }

                    return false;
                }).ToList();
        }

        /// <summary>
        /// Irá encontrar uma sequência através de uma determinada banda.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="band">Apontador para a banda de um testPlan.</param>
        /// <returns>Retorna a primeira sequência encontrada através da pesquisa da banda especificada.</returns>
        public static QSEQTestRecordTestPlanTechSequence SearchSequenceByBand(QSEQTestRecord testRecord, QSEQTestRecordTestPlanTechSequenceBand band)
        {
            return testRecord.TestPlans.SelectMany(testPlan => testPlan.Tech != null ? testPlan.Tech.ToList(): new List<QSEQTestRecordTestPlanTech>()).SelectMany(tech => tech.Sequence != null ? tech.Sequence.ToList() : new List<QSEQTestRecordTestPlanTechSequence>())
                .Where(sequence => sequence.Band != null && sequence.Band.Contains(band)).First();
        }


        // 4. Buscas associadas ao conteúdo das Bandas
        /// <summary>
        /// Irá procurar uma determinada banda com base num valor especificado para a procura.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="valueToBeSearched">Apontador contendo o valor a ser pesquisado</param>
        /// <returns>Retorna uma lista de bandas que combinem com o valor pesquisado.</returns>
        public static List<QSEQTestRecordTestPlanTechSequenceBand> SearchBand(QSEQTestRecord testRecord, string valueToBeSearched)
        {
            if (testRecord.TestPlans == null)
            {
                return new List<QSEQTestRecordTestPlanTechSequenceBand>();
            }

            return testRecord.TestPlans.ToList().SelectMany(testPlan => testPlan.Tech != null ? testPlan.Tech.ToList(): new List<QSEQTestRecordTestPlanTech>()).SelectMany(tech => tech.Sequence != null ? tech.Sequence.ToList() : new List<QSEQTestRecordTestPlanTechSequence>()).SelectMany(sequence => sequence.Band != null ? sequence.Band.ToList() : new List<QSEQTestRecordTestPlanTechSequenceBand>())
                .Where(band => {

                    if (band.enabled.ToString().ToLower().Equals(valueToBeSearched.ToLower()))
                    {
                        return true;
                    }

                    // Band numbers are formatted with the invariant culture and compared exactly,
                    // so a decimal number matches only with a dot separator.
                    if(band.number != null ? band.number.Any(number => number.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)): false)
                    {
                        return true;
                    }

                    if (band.subBand != null ? band.subBand.Any(subBand => subBand.ToString().ToLower().Equals(valueToBeSearched.ToLower())) : false)
                    {
                        return true;
                    }

                    if (band.ulBWClass != null ? band.ulBWClass.Any(ulBWClass => ulBWClass.ToString().ToLower().Equals(valueToBeSearched.ToLower())) : false)
                    {
                        return true;
                    }

                    if (band.dlBWClass != null ? band.dlBWClass.Any(dlBWClass => dlBWClass.ToString().ToLower().Equals(valueToBeSearched.ToLower())): false)
                    {
                        return true;
                    }

                    if (band.rxChains != null ? band.rxChains.Any(rxChains => rxChains.ToString().ToLower().Equals(valueToBeSearched.ToLower())): false)
                    {
                        return true;
                    }

                    // A band without AbstractConfig matches only through its own fields.
                    if(band.AbstractConfig == null)
                    {
                        return false;
                    }

                    return SearchAbstractConfig(band.AbstractConfig, valueToBeSearched);
                }).ToList();
        }

        /// <summary>
        /// Irá encontrar uma banda através de uma determinada "sectionGroupId".
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="sectionGroupId">Apontador para a secção da banda a ser especificado</param>
        /// <returns>Retorna a primeira banda encontrada através da pesquisa da sectionGroupId especificada.</returns>
        public static QSEQTestRecordTestPlanTechSequenceBand SearchBandBySectionGroupId(QSEQTestRecord testRecord, QSEQTestRecordTestPlanTechSequenceBandSectionGroupID sectionGroupId)
        {
            return testRecord.TestPlans.SelectMany(testPlan => testPlan.Tech != null ? testPlan.Tech.ToList(): new List<QSEQTestRecordTestPlanTech>()).SelectMany(tech => tech.Sequence != null ? tech.Sequence.ToList() : new List<QSEQTestRecordTestPlanTechSequence>()).SelectMany(sequence => sequence.Band != null ? sequence.Band.ToList() : new List<QSEQTestRecordTestPlanTechSequenceBand>())
                .Where(band => band.SectionGroupID != null ? band.SectionGroupID.Contains(sectionGroupId) : false).First();
        }


        // 5. Buscas associadas ao conteúdo da ID de uma banda
        /// <summary>
        /// Irá procurar uma determinada sectionGroupId com base num valor especificado para a procura.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="valueToBeSearched">Apontador contendo o valor a ser pesquisado</param>
        /// <returns>Retorna uma lista de sectionGroupId que combinem com o valor pesquisado.</returns>
        public static List<QSEQTestRecordTestPlanTechSequenceBandSectionGroupID> SearchSectionGroupId(QSEQTestRecord testRecord, string valueToBeSearched)
        {
            if (testRecord.TestPlans == null)
            {
                return new List<QSEQTestRecordTestPlanTechSequenceBandSectionGroupID>();
            }

            // whenTestMode counts only when whenTestModeSpecified is set. Value and enabled are
            // always compared.
            return testRecord.TestPlans.ToList().SelectMany(testPlan => testPlan.Tech != null ? testPlan.Tech.ToList(): new List<QSEQTestRecordTestPlanTech>()).SelectMany(tech => tech.Sequence != null ? tech.Sequence.ToList() : new List<QSEQTestRecordTestPlanTechSequence>()).SelectMany(sequence => sequence.Band != null ? sequence.Band.ToList() : new List<QSEQTestRecordTestPlanTechSequenceBand>()).SelectMany(band => band.SectionGroupID != null ? band.SectionGroupID.ToList() : new List<QSEQTestRecordTestPlanTechSequenceBandSectionGroupID>())
                .Where(sectionGroupId => {
                    if(sectionGroupId.Value != null ? sectionGroupId.Value.ToLower().Equals(valueToBeSearched.ToLower()): false)
                    {
                        return true;
                    }

                    if (sectionGroupId.enabled.ToString().ToLower().Equals(valueToBeSearched.ToLower()))
                    {
                        return true;
                    }

                    if (sectionGroupId.whenTestMode.ToString().ToLower().Equals(valueToBeSearched.ToLower()) && sectionGroupId.whenTestModeSpecified)
                    {
                        return true;
                    }

                    return false;
                }).ToList();
        }


        // 6. Buscas associadas ao conteúdo AbstractConfig
        /// <summary>
        /// Irá procurar uma determinado abstractconfig com base num valor especificado para a procura.
        /// </summary>
        /// <param name="abstractConfig">Apontador para a abstractConfig</param>
        /// <param name="valueToBeSearched">Apontador contendo o valor a ser pesquisado</param>
        /// <returns>Retorna true se o valueToBeSearched encontrar um membro da abstractConfig que tenha um valor presente ou false caso contrário.</returns>
        public static bool SearchAbstractConfig(AbstractConfig abstractConfig, string valueToBeSearched)
        {
            // The three checks are joined with the non-short-circuit | operator, so all of them
            // are evaluated. The limit value is formatted with the invariant culture, so 2.5
            // matches the text "2.5" but not "2,5". It counts only when valueSpecified is set, so
            // a value the XML left unset never matches.
            return (abstractConfig.HandoverAbstract != null ? SearchHandoverAbstractConfig(abstractConfig.HandoverAbstract, valueToBeSearched): false) | (abstractConfig.MeasureAbstract != null ? SearchMeasureAbstractConfig(abstractConfig.MeasureAbstract.ToList(), valueToBeSearched): false) | (abstractConfig.LimitPerBand is null ? false : abstractConfig.LimitPerBand.EstSenUpperLimit is null ? false : abstractConfig.LimitPerBand.EstSenUpperLimit.value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched) && abstractConfig.LimitPerBand.EstSenUpperLimit.valueSpecified);
        }
        /// <summary>
        /// Irá procurar uma determinado handoverAbstractConfig com base num valor especificado para a procura.
        /// </summary>
        /// <param name="handoverAbstract">Apontador para a handoverAbstractConfig</param>
        /// <param name="valueToBeSearched">Apontador contendo o valor a ser pesquisado</param>
        /// <returns>Retorna true se o valueToBeSearched encontrar um membro da handoverAbstractConfig que tenha um valor presente ou false caso contrário.</returns>
        public static bool SearchHandoverAbstractConfig(AbstractConfigHandoverAbstract handoverAbstract, string valueToBeSearched)
        {
            // The channel and bandwidth checks are combined with |, so each one runs. Enum values
            // are compared through EnumUtils.GetStringFromEnum rather than the member name,
            // lower-cased on both sides. A null DlChannel or ChBandwidth, or a null values array,
            // counts as no match.
            return (handoverAbstract.DlChannel?.values != null ? handoverAbstract.DlChannel.values.Any(value => value.ToLower().Equals(valueToBeSearched.ToLower())) : false) |
                (handoverAbstract.ChBandwidth?.values != null ? handoverAbstract.ChBandwidth.values.Any(value => EnumUtils.GetStringFromEnum(value).ToString().ToLower().Equals(valueToBeSearched.ToLower())) : false) |
                (handoverAbstract.CarrierDlChannels != null ? handoverAbstract.CarrierDlChannels.Any(dlChannel => dlChannel.values == null ? false : dlChannel.values.Any(value => value.ToLower().Equals(valueToBeSearched.ToLower()))) : false) |
                (handoverAbstract.CarrierChBandwidths != null ? handoverAbstract.CarrierChBandwidths.Any(chBandwidth => chBandwidth.values == null ? false : chBandwidth.values.Any(value => EnumUtils.GetStringFromEnum(value).ToString().ToLower().Equals(valueToBeSearched.ToLower()))) : false);
        }
        /// <summary>
        /// Irá procurar uma determinado measureAbstractConfig com base num valor especificado para a procura.
        /// </summary>
        /// <param name="measureAbstractList">Apontador para uma Lista de measureAbstractConfig</param>
        /// <param name="valueToBeSearched">Apontador contendo o valor a ser pesquisado</param>
        /// <returns>Retorna true se o valueToBeSearched encontrar um membro da lista de measureAbstractConfig que tenha um valor presente ou false caso contrário.</returns>
        public static bool SearchMeasureAbstractConfig(List<AbstractConfigMeasureAbstract> measureAbstractList, string valueToBeSearched)
        {
            // A measureAbstract matches as soon as any one of its fields matches, and the ||
            // operator stops at the first hit. Numeric lists are compared as invariant-culture
            // text, exactly and case-sensitively, so -10.5 matches "-10.5". Enum lists are
            // compared through EnumUtils.GetStringFromEnum, lower-cased on both sides. Null
            // containers and null value arrays count as no match.
            return measureAbstractList.Any(measureAbstract => (((measureAbstract.UlPowerLevel != null && measureAbstract.UlPowerLevel.values != null) ? measureAbstract.UlPowerLevel.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.Modulation != null && measureAbstract.Modulation.values != null) ? measureAbstract.Modulation.values.Any(value => EnumUtils.GetStringFromEnum(value).ToString().ToLower().Equals(valueToBeSearched.ToLower())): false) ||
                ((measureAbstract.UlStartRB != null && measureAbstract.UlStartRB.values != null) ? measureAbstract.UlStartRB.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.UlNumRB != null && measureAbstract.UlNumRB.values != null) ? measureAbstract.UlNumRB.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.NetSigValue != null && measureAbstract.NetSigValue.values != null) ? measureAbstract.NetSigValue.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.Pcl != null && measureAbstract.Pcl.values != null) ? measureAbstract.Pcl.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.UlPowerDelta != null && measureAbstract.UlPowerDelta.values != null) ? measureAbstract.UlPowerDelta.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.DlPowerLevel != null && measureAbstract.DlPowerLevel.values != null) ? measureAbstract.DlPowerLevel.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.RxLevelDelta != null && measureAbstract.RxLevelDelta.values != null) ? measureAbstract.RxLevelDelta.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.EstSenUpperLimit != null && measureAbstract.EstSenUpperLimit.values != null) ? measureAbstract.EstSenUpperLimit.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.EvmUpperLimit != null && measureAbstract.EvmUpperLimit.values != null) ? measureAbstract.EvmUpperLimit.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.OrgOffUpperLimit != null && measureAbstract.OrgOffUpperLimit.values != null) ? measureAbstract.OrgOffUpperLimit.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.IbeLeakPwrUpperLimit != null && measureAbstract.IbeLeakPwrUpperLimit.values != null) ? measureAbstract.IbeLeakPwrUpperLimit.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.FreErrDelta != null && measureAbstract.FreErrDelta.values != null) ? measureAbstract.FreErrDelta.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.RHOLowerLimit != null && measureAbstract.RHOLowerLimit.values != null) ? measureAbstract.RHOLowerLimit.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.SpecFlatR1UpperLimit != null && measureAbstract.SpecFlatR1UpperLimit.values != null) ? measureAbstract.SpecFlatR1UpperLimit.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.SpecFlatR2UpperLimit != null && measureAbstract.SpecFlatR2UpperLimit.values != null) ? measureAbstract.SpecFlatR2UpperLimit.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.SpecFlatR12UpperLimit != null && measureAbstract.SpecFlatR12UpperLimit.values != null) ? measureAbstract.SpecFlatR12UpperLimit.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.SpecFlatR21UpperLimit != null && measureAbstract.SpecFlatR21UpperLimit.values != null) ? measureAbstract.SpecFlatR21UpperLimit.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.AclrLowerLimit != null && measureAbstract.AclrLowerLimit.values != null) ? measureAbstract.AclrLowerLimit.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)): false) ||
                ((measureAbstract.SemOOBUpperLimit != null && measureAbstract.SemOOBUpperLimit.values != null) ? measureAbstract.SemOOBUpperLimit.values.Any(value => value.ToString(CultureInfo.InvariantCulture).Equals(valueToBeSearched)): false) ||
                ((measureAbstract.MeasureUlPower != null && measureAbstract.MeasureUlPower.values != null) ? measureAbstract.MeasureUlPower.values.Any(value => value.ToString().ToLower().Equals(valueToBeSearched)): false) ||
                ((measureAbstract.MeasureEvm != null && measureAbstract.MeasureEvm.values != null) ? measureAbstract.MeasureEvm.values.Any(value => value.ToString().ToLower().Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.MeasureFreqErr != null && measureAbstract.MeasureFreqErr.values != null) ? measureAbstract.MeasureFreqErr.values.Any(value => value.ToString().ToLower().Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.MeasureMod != null && measureAbstract.MeasureMod.values != null) ? measureAbstract.MeasureMod.values.Any(value => value.ToString().ToLower().Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.MeasureSem != null && measureAbstract.MeasureSem.values != null) ? measureAbstract.MeasureSem.values.Any(value => value.ToString().ToLower().Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.MeasureAclr != null && measureAbstract.MeasureAclr.values != null) ? measureAbstract.MeasureAclr.values.Any(value => value.ToString().ToLower().Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.MeasurePvt != null && measureAbstract.MeasurePvt.values != null) ? measureAbstract.MeasurePvt.values.Any(value => value.ToString().ToLower().Equals(valueToBeSearched)): false) ||
                ((measureAbstract.MeasureOrigOffset != null && measureAbstract.MeasureOrigOffset.values != null) ? measureAbstract.MeasureOrigOffset.values.Any(value => value.ToString().ToLower().Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.MeasureIbe != null && measureAbstract.MeasureIbe.values != null) ? measureAbstract.MeasureIbe.values.Any(value => value.ToString().ToLower().Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.MeasureOrfs != null && measureAbstract.MeasureOrfs.values != null) ? measureAbstract.MeasureOrfs.values.Any(value => value.ToString().ToLower().Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.MeasurePcde != null && measureAbstract.MeasurePcde.values != null) ? measureAbstract.MeasurePcde.values.Any(value => value.ToString().ToLower().Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.MeasureRxLevel != null && measureAbstract.MeasureRxLevel.values != null) ? measureAbstract.MeasureRxLevel.values.Any(value => value.ToString().ToLower().Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.MeasureSensitivity != null && measureAbstract.MeasureSensitivity.values != null) ? measureAbstract.MeasureSensitivity.values.Any(value => value.ToString().ToLower().Equals(valueToBeSearched)) : false) ||
                ((measureAbstract.MeasureObw != null && measureAbstract.MeasureObw.values != null) ? measureAbstract.MeasureObw.values.Any(value => value.ToString().ToLower().Equals(valueToBeSearched)) : false) ||
                (measureAbstract.CarrierUlStartRBs != null ? measureAbstract.CarrierUlStartRBs.Any(carrierUlStart => carrierUlStart.values == null? false: carrierUlStart.values.Any(value => value.ToString(CultureInfo.InvariantCulture).ToLower().Equals(valueToBeSearched))) : false) ||
                (measureAbstract.CarrierUlNumRBs != null ? measureAbstract.CarrierUlNumRBs.Any(carrierUlNum => carrierUlNum.values == null? false: carrierUlNum.values.Any(value => value.ToString(CultureInfo.InvariantCulture).ToLower().Equals(valueToBeSearched))) : false) ||
                ((measureAbstract.DlBerSensLevel != null) ? measureAbstract.DlBerSensLevel.value.ToString(CultureInfo.InvariantCulture).ToLower().Equals(valueToBeSearched) : false) ||
                ((measureAbstract.RmcType != null && measureAbstract.RmcType.values != null) ? measureAbstract.RmcType.values.Any(value => EnumUtils.GetStringFromEnum(value).ToString().ToLower().Equals(valueToBeSearched.ToLower())): false) ||
                ((measureAbstract.OfdmType != null && measureAbstract.OfdmType.values != null) ? measureAbstract.OfdmType.values.Any(value => EnumUtils.GetStringFromEnum(value).ToString().ToLower().Equals(valueToBeSearched.ToLower())): false) ||
                ((measureAbstract.UlRBAllocation != null && measureAbstract.UlRBAllocation.values != null) ? measureAbstract.UlRBAllocation.values.Any(value => EnumUtils.GetStringFromEnum(value).ToString().ToLower().Equals(valueToBeSearched.ToLower())) : false)));
        }


        // 7. Buscas associadas ao conteúdo das "SectionGroups"
        /// <summary>
        /// Irá procurar uma SectionGroup que tenho um testPlan com um determinado "ID".
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="valueToBeSearched">Apontador para o "ID" a ser comparado.</param>
        /// <returns>Retorna a sectionGroup que possua o respetivo "ID" a ser comparado.</returns>
        public static List<QSEQTestRecordSectionGroup> SearchSectionGroup(QSEQTestRecord testRecord, string valueToBeSearched)
        {
            if (testRecord.SectionGroups == null)
            {
                return new List<QSEQTestRecordSectionGroup>();
            }

            // Matching is case-insensitive on ID, and groups with a null ID are skipped.
            return testRecord.SectionGroups.ToList()
                .Where(sectionGroup => sectionGroup.ID != null ? sectionGroup.ID.ToLower().Equals(valueToBeSearched.ToLower()) : false).ToList();
        }



        // 8. Buscas associadas aos índices do SectionGroup
        /// <summary>
        /// Irá procurar uma determinada sectionGroup através de um determinado elemento que pertença a uma sectionGroup, ou seja, uma secção. 
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="section">Apontador para uma secção de uma sectionGroup</param>
        /// <returns>Devolverá os índices de acesso, bem como a sectionGroup e uma secção da sectionGroup quando encontrado na pesquisa</returns>
        public static Tuple<QSEQTestRecordSectionGroup, SectionsSectionAbstractLoopHandoverAbstractSection, SectionsSectionAbstractLoopMeasureAbstractSection, List<int>> SearchSectionGroup (QSEQTestRecord testRecord, SectionsSection section)
        {
            // The section is looked up first as a direct child of a section group. If it is not
            // there, it is looked up as a child of a handover abstract section, and then of a
            // measure abstract section, inside some top-level section. The index path is [group]
            // for a direct child and [group, outerSection, innerSection] for a nested one.
            List<int> indexes = new List<int>();
            SectionsSectionAbstractLoopHandoverAbstractSection handhoverAbstractSection = null;
            SectionsSectionAbstractLoopMeasureAbstractSection measureAbstractSection = null;
            QSEQTestRecordSectionGroup sectionGroup = SearchSectionGroupBySection(testRecord, section);
            if (sectionGroup != null)
            {
                indexes.Add(testRecord.SectionGroups.ToList().FindIndex(sectionGroupObject => sectionGroupObject.Equals(sectionGroup)));
            }
            else
            {
                SectionsSection sectionOfSection = null;
                // The handover branch takes precedence, and the measure lookup runs only when the
                // section is not inside a handover abstract section.
                handhoverAbstractSection = SearchHandhoverAbstractBySection(testRecord, section);
                if (handhoverAbstractSection != null)
                {
                    sectionOfSection = SearchSectionByHandhoverAbstractSection(testRecord, handhoverAbstractSection);
                }
                else
                {
                    measureAbstractSection = SearchMeasureAbstractBySection(testRecord, section);
                    if (measureAbstractSection != null)
                    {
                        sectionOfSection = SearchSectionByMeasureAbstractSection(testRecord, measureAbstractSection);
                    }
                }
                // The outer section found above is used to locate the group. The method expects
                // the section to be reachable by one of the three routes.
                sectionGroup = SearchSectionGroupBySection(testRecord, sectionOfSection);
                indexes.Add(testRecord.SectionGroups.ToList().FindIndex(sectionGroupObject => sectionGroupObject.Equals(sectionGroup)));
                indexes.Add(sectionGroup.Sections.ToList().FindIndex(sectionObject => sectionObject.Equals(sectionOfSection)));
                // At most one of the two abstract sections is non-null, and that one decides where
                // the innermost index comes from.
                if (handhoverAbstractSection != null)
                {
                    indexes.Add(handhoverAbstractSection.Sections.ToList().FindIndex(sectionObject => sectionObject.Equals(section)));
                }
                else if (measureAbstractSection != null)
                {
                    indexes.Add(measureAbstractSection.Sections.ToList().FindIndex(sectionObject => sectionObject.Equals(section)));
                }
            }
            return new Tuple<QSEQTestRecordSectionGroup, SectionsSectionAbstractLoopHandoverAbstractSection, SectionsSectionAbstractLoopMeasureAbstractSection, List<int>>(sectionGroup, handhoverAbstractSection, measureAbstractSection, indexes);
        }
        /// <summary>
        /// Irá procurar uma determinada sectionGroup através de um determinado elemento que pertença a um sectionGroup, ou seja, o segmentGroupId.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="segmentGroupId"> Apontador para um id de uma secção de uma sectionGroup</param>
        /// <returns>Devolverá os índices de acesso, bem como a sectionGroup, uma secção de uma sectionGroup e o id da secção quando encontrado na pesquisa</returns>
        public static Tuple<QSEQTestRecordSectionGroup, SectionsSectionAbstractLoopHandoverAbstractSection, SectionsSectionAbstractLoopMeasureAbstractSection, SectionsSection, List<int>> SearchSectionGroup(QSEQTestRecord testRecord, SectionsSectionSegmentGroupID segmentGroupId)
        {
            List<int> indexes = new List<int>();
            SectionsSectionAbstractLoopHandoverAbstractSection handhoverAbstractSection = null;
            SectionsSectionAbstractLoopMeasureAbstractSection measureAbstractSection = null;
            QSEQTestRecordSectionGroup sectionGroup = null;
            // This works the same way as the section overload, but starts from a segmentGroupId.
            // The tuple returns the section that directly holds the ID. The path is [group,
            // section] for a top-level section, or [group, outerSection, innerSection] when the ID
            // sits in a nested section.
            SectionsSection section = SearchSectionBySegmentGroupId(testRecord, segmentGroupId);
            if (section != null)
            {
                sectionGroup = SearchSectionGroupBySection(testRecord, section);
                indexes.Add(testRecord.SectionGroups.ToList().FindIndex(sectionGroupObject => sectionGroupObject.Equals(sectionGroup)));
                indexes.Add(sectionGroup.Sections.ToList().FindIndex(sectionObject => sectionObject.Equals(section)));
            }
            else
            {
                SectionsSection sectionOfSection = null;
                // A nested section holding the ID is searched in handover abstract sections first,
                // and then in measure abstract sections.
                section = SearchHandhoverAbstractSectionBySegmentGroupId(testRecord, segmentGroupId);
                if (section != null)
                {
                    handhoverAbstractSection = SearchHandhoverAbstractBySection(testRecord, section);
                    sectionOfSection = SearchSectionByHandhoverAbstractSection(testRecord, handhoverAbstractSection);
                }
                else
                {
                    section = SearchMeasureAbstractSectionBySegmentGroupId(testRecord, segmentGroupId);
                    if (section != null)
                    {
                        measureAbstractSection = SearchMeasureAbstractBySection(testRecord, section);
                        sectionOfSection = SearchSectionByMeasureAbstractSection(testRecord, measureAbstractSection);
                    }
                }

                // The group is resolved from the outer section, not from the section that holds
                // the ID.
                sectionGroup = SearchSectionGroupBySection(testRecord, sectionOfSection);
                indexes.Add(testRecord.SectionGroups.ToList().FindIndex(sectionGroupObject => sectionGroupObject.Equals(sectionGroup)));
                indexes.Add(sectionGroup.Sections.ToList().FindIndex(sectionObject => sectionObject.Equals(sectionOfSection)));
                if (handhoverAbstractSection != null)
                {
                    indexes.Add(handhoverAbstractSection.Sections.ToList().FindIndex(sectionObject => sectionObject.Equals(section)));
                }
                else if (measureAbstractSection != null)
                {
                    indexes.Add(measureAbstractSection.Sections.ToList().FindIndex(sectionObject => sectionObject.Equals(section)));
                }
            }
            return new Tuple<QSEQTestRecordSectionGroup, SectionsSectionAbstractLoopHandoverAbstractSection, SectionsSectionAbstractLoopMeasureAbstractSection, SectionsSection, List<int>>(sectionGroup, handhoverAbstractSection, measureAbstractSection, section, indexes);
        }
        /// <summary>
        /// Irá procurar uma determinada sectionGroup que contenha determinado elemento. 
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="abstractLoop">Apontador para uma abstractLoop de uma secção</param>
        /// <returns>Devolverá os índices de acesso, bem como a sectionGroup e a secção encontrada</returns>
        public static Tuple<QSEQTestRecordSectionGroup, SectionsSection, List<int>> SearchSectionGroup(QSEQTestRecord testRecord, SectionsSectionAbstractLoop abstractLoop)
        {
            // The path is [group, section] when the abstractLoop belongs to a top-level section.
            // Otherwise the group and section are null and the index list is empty.
            List<int> indexes = new List<int>();
            QSEQTestRecordSectionGroup sectionGroup = null;
            SectionsSection section = SearchSectionByAbstractLoop(testRecord, abstractLoop);
            if (section != null)
            {
                sectionGroup = SearchSectionGroupBySection(testRecord, section);
                indexes.Add(testRecord.SectionGroups.ToList().FindIndex(sectionGroupObject => sectionGroupObject.Equals(sectionGroup)));
                indexes.Add(sectionGroup.Sections.ToList().FindIndex(sectionObject => sectionObject.Equals(section)));
            }

            return new Tuple<QSEQTestRecordSectionGroup, SectionsSection, List<int>>(sectionGroup, section , indexes);

        }
        /// <summary>
        /// Irá procurar uma determinada sectionGroup que contenha determinado elemento.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="handover"> Apontador para a secção handoverAbstractSection de uma sectionGroup</param>
        /// <returns>Devolverá os índices de acesso, bem como a sectionGroup e a secção encontrada</returns>
        public static Tuple<QSEQTestRecordSectionGroup, SectionsSection, List<int>> SearchSectionGroup(QSEQTestRecord testRecord, SectionsSectionAbstractLoopHandoverAbstractSection handover)
        {
            // The handover abstract section is matched by instance against top-level sections. The
            // result is [group, section], or nulls with an empty list.
            List<int> indexes = new List<int>();
            QSEQTestRecordSectionGroup sectionGroup = null;
            SectionsSection section = SearchSectionByHandhoverAbstractSection(testRecord, handover);
            if (section != null)
            {
                sectionGroup = SearchSectionGroupBySection(testRecord, section);
                indexes.Add(testRecord.SectionGroups.ToList().FindIndex(sectionGroupObject => sectionGroupObject.Equals(sectionGroup)));
                indexes.Add(sectionGroup.Sections.ToList().FindIndex(sectionObject => sectionObject.Equals(section)));
            }

            return new Tuple<QSEQTestRecordSectionGroup, SectionsSection, List<int>>(sectionGroup, section, indexes);
        }
        /// <summary>
        /// Irá procurar uma determinada sectionGroup que contenha determinado elemento. 
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="measure"> Apontador para a secção measureAbstractSectioon de uma sectionGroup</param>
        /// <returns>Devolverá os índices de acesso, bem como a sectionGroup e a secção encontrada</returns>
        public static Tuple<QSEQTestRecordSectionGroup, SectionsSection, List<int>> SearchSectionGroup(QSEQTestRecord testRecord, SectionsSectionAbstractLoopMeasureAbstractSection measure)
        {
            // The measure abstract section is matched by instance against top-level sections. The
            // result is [group, section], or nulls with an empty list.
            List<int> indexes = new List<int>();
            QSEQTestRecordSectionGroup sectionGroup = null;
            SectionsSection section = SearchSectionByMeasureAbstractSection(testRecord, measure);
            if (section != null)
            {
                sectionGroup = SearchSectionGroupBySection(testRecord, section);
                indexes.Add(testRecord.SectionGroups.ToList().FindIndex(sectionGroupObject => sectionGroupObject.Equals(sectionGroup)));
                indexes.Add(sectionGroup.Sections.ToList().FindIndex(sectionObject => sectionObject.Equals(section)));
            }
            return new Tuple<QSEQTestRecordSectionGroup, SectionsSection, List<int>>(sectionGroup, section, indexes);
        }


        // 9. Buscas associadas ao conteúdo de uma determinada sectionGroup
        /// <summary>
        /// Irá procurar uma determinada sectionGroup através de uma determinada secção.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="section">Apontador para uma secção de uma sectionGroup</param>
        /// <returns> Retorna a primeira sectionGroup encontrada através da pesquisa da secção especifica</returns>
        public static QSEQTestRecordSectionGroup SearchSectionGroupBySection(QSEQTestRecord testRecord, SectionsSection section)
        {
            // This returns null when no group contains the section, including when section is
            // null. SectionGroups itself must not be null.
            return testRecord.SectionGroups.Where(sectionObject => sectionObject.Sections != null ? sectionObject.Sections.Contains(section) : false).FirstOrDefault();
        }


        // 10. Buscas associadas ao conteúdo das secções "Sections"
        /// <summary>
        /// Essa busca irá condensar todas as secções cuja propriedade "repeatForEach" corresponde ao valor pesquisado, em uma única coleção, para que seja possível uma pesquisa em simultâneo entre elas, por enquanto destinada a sections.section e sections.section.abstractLoop.HandoverAbstractSection.section e sections.section.abstractLoop.MeasureAbstractSection.section. 
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="valueToBeSearched">Apontador contendo o valor a ser pesquisado</param>
        /// <returns>Retorna uma lista de secções que combinem com o valor pesquisado</returns>
        public static List<SectionsSection> SearchSection(QSEQTestRecord testRecord, string valueToBeSearched)
        {
            // Sections are gathered in three passes: top-level sections, sections nested in
            // handover abstract sections, and sections nested in measure abstract sections. The
            // result is grouped by level, not kept in document order. A section counts only when
            // repeatForEachSpecified is set, so an unset default value never matches.
            List<SectionsSection> resultingSections = new List<SectionsSection>();
            resultingSections.AddRange(testRecord.SectionGroups != null ? testRecord.SectionGroups.ToList().SelectMany(sectionGroup => sectionGroup.Sections != null ? sectionGroup.Sections.ToList() : new List<SectionsSection>()).Where(section => section.repeatForEach.ToString().ToLower().Equals(valueToBeSearched.ToLower()) && section.repeatForEachSpecified).ToList(): new List<SectionsSection>());
            resultingSections.AddRange(testRecord.SectionGroups != null ? testRecord.SectionGroups.ToList().SelectMany(sectionGroup => sectionGroup.Sections != null ? sectionGroup.Sections.ToList() : new List<SectionsSection>()).SelectMany(section => (section.AbstractLoop != null && section.AbstractLoop.HandoverAbstractSection != null && section.AbstractLoop.HandoverAbstractSection.Sections != null) ? section.AbstractLoop.HandoverAbstractSection.Sections.ToList() : new List<SectionsSection>()).Where(section => section.repeatForEach.ToString().ToLower().Equals(valueToBeSearched.ToLower()) && section.repeatForEachSpecified).ToList(): new List<SectionsSection>());
            resultingSections.AddRange(testRecord.SectionGroups != null ? testRecord.SectionGroups.ToList().SelectMany(sectionGroup => sectionGroup.Sections != null ? sectionGroup.Sections.ToList() : new List<SectionsSection>()).SelectMany(section => (section.AbstractLoop != null && section.AbstractLoop.MeasureAbstractSection != null && section.AbstractLoop.MeasureAbstractSection.Sections != null) ? section.AbstractLoop.MeasureAbstractSection.Sections.ToList() : new List<SectionsSection>()).Where(section => section.repeatForEach.ToString().ToLower().Equals(valueToBeSearched.ToLower()) && section.repeatForEachSpecified).ToList(): new List<SectionsSection>());
            return resultingSections;
        }

        /// <summary>
        /// Irá procurar uma determinada secção através de uma determinada abstractLoop.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="abstractLoop">Apontador para a abstractLoop de uma secção</param>
        /// <returns>Retorna a primeira secção encontrada através da pesquisa da abstractLoop especifica.</returns>
        public static SectionsSection SearchSectionByAbstractLoop(QSEQTestRecord testRecord, SectionsSectionAbstractLoop abstractLoop)
        {
            // This compares each section's AbstractLoop with Equals and returns null when no
            // top-level section holds it.
            return testRecord.SectionGroups.ToList().SelectMany(sectionGroup => sectionGroup.Sections != null ? sectionGroup.Sections.ToList() : new List<SectionsSection>())
                .Where(section => section.AbstractLoop != null ? section.AbstractLoop.Equals(abstractLoop) : false).FirstOrDefault();
        }

        /// <summary>
        /// Irá procurar uma determinada secção através de uma determinada handhoverAbstractSection.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="handoverAbstract">Apontador para a handhoverAbstractSection de uma secção</param>
        /// <returns>Retorna a primeira secção encontrada através da pesquisa da handhoverAbstractSection especifica.</returns>
        public static SectionsSection SearchSectionByHandhoverAbstractSection(QSEQTestRecord testRecord, SectionsSectionAbstractLoopHandoverAbstractSection handoverAbstract)
        {
            // Only top-level sections are checked, and the result is null when none holds this
            // handover abstract section.
            return testRecord.SectionGroups.SelectMany(sectionGroup => sectionGroup.Sections != null ? sectionGroup.Sections.ToList() : new List<SectionsSection>()).Where(sectionObject => sectionObject.AbstractLoop != null && sectionObject.AbstractLoop.HandoverAbstractSection != null && sectionObject.AbstractLoop.HandoverAbstractSection == handoverAbstract)
                .FirstOrDefault();
        }

        /// <summary>
        /// Irá procurar uma determinada secção através de uma determinada measureAbstractSection.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="measureAbstract">Apontador para a measureAbstractSection de uma secção</param>
        /// <returns>Retorna a primeira secção encontrada através da pesquisa da measureAbstractSection especifica.</returns>
        public static SectionsSection SearchSectionByMeasureAbstractSection(QSEQTestRecord testRecord, SectionsSectionAbstractLoopMeasureAbstractSection measureAbstract)
        {
            // Only top-level sections are checked, and the result is null when none holds this
            // measure abstract section.
            return testRecord.SectionGroups.SelectMany(sectionGroup => sectionGroup.Sections != null? sectionGroup.Sections.ToList(): new List<SectionsSection>()).Where(sectionObject => sectionObject.AbstractLoop != null && sectionObject.AbstractLoop.MeasureAbstractSection != null && sectionObject.AbstractLoop.MeasureAbstractSection == measureAbstract)
                .FirstOrDefault();
        }


        // 11. Buscas associadas segmentGroupId correspondente a uma secção
        /// <summary>
        /// Essa busca irá condensar todos os ID's de uma determinada secções que possuem tais ID's.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="valueToBeSearched">Apontador contendo o valor a ser pesquisado</param>
        /// <returns>Retorna uma lista de id's que combinem com o valor pesquisado</returns>
        public static List<SectionsSectionSegmentGroupID> SearchSegmentGroupId(QSEQTestRecord testRecord, string valueToBeSearched)
        {
            // IDs are collected in three passes: top-level sections, handover-nested sections, and
            // measure-nested sections. An ID matches on its text, on enabled, or on whenTestMode,
            // and whenTestMode counts only when whenTestModeSpecified is set.
            List<SectionsSectionSegmentGroupID> resultingSegmentGroupIds = new List<SectionsSectionSegmentGroupID>();
            resultingSegmentGroupIds.AddRange(testRecord.SectionGroups != null ? testRecord.SectionGroups.ToList().SelectMany(sectionGroup => sectionGroup.Sections != null? sectionGroup.Sections.ToList(): new List<SectionsSection>()).SelectMany(section => section.SegmentGroupID != null ? section.SegmentGroupID.ToList() : new List<SectionsSectionSegmentGroupID>()).Where(segmentGroupId => {
                if (segmentGroupId.Value != null ? segmentGroupId.Value.ToLower().Equals(valueToBeSearched.ToLower()): false)
                {
                    return true;
                }

                if (segmentGroupId.enabled.ToString().ToLower().Equals(valueToBeSearched.ToLower()))
                {
                    return true;
                }

                if(segmentGroupId.whenTestMode.ToString().ToLower().Equals(valueToBeSearched.ToLower()) && segmentGroupId.whenTestModeSpecified)
                {
                    return true;
                }

                return false;
            }).ToList(): new List<SectionsSectionSegmentGroupID>());
            resultingSegmentGroupIds.AddRange(testRecord.SectionGroups != null ? testRecord.SectionGroups.ToList().SelectMany(sectionGroup => sectionGroup.Sections != null ? sectionGroup.Sections.ToList() : new List<SectionsSection>()).SelectMany(section => section.AbstractLoop != null && section.AbstractLoop.HandoverAbstractSection != null && section.AbstractLoop.HandoverAbstractSection.Sections != null ? section.AbstractLoop.HandoverAbstractSection.Sections.ToList() : new List<SectionsSection>()).SelectMany(section => section.SegmentGroupID != null ? section.SegmentGroupID.ToList() : new List<SectionsSectionSegmentGroupID>()).Where(segmentGroupId => {
                if (segmentGroupId.Value != null ? segmentGroupId.Value.ToLower().Equals(valueToBeSearched.ToLower()) : false)
                {
                    return true;
                }

                if (segmentGroupId.enabled.ToString().ToLower().Equals(valueToBeSearched.ToLower()))
                {
                    return true;
                }

                if (segmentGroupId.whenTestMode.ToString().ToLower().Equals(valueToBeSearched.ToLower()) && segmentGroupId.whenTestModeSpecified)
                {
                    return true;
                }

                return false;
            }).ToList(): new List<SectionsSectionSegmentGroupID>());
            resultingSegmentGroupIds.AddRange(testRecord.SectionGroups != null ? testRecord.SectionGroups.ToList().SelectMany(sectionGroup => sectionGroup.Sections != null ? sectionGroup.Sections.ToList() : new List<SectionsSection>()).SelectMany(section => section.AbstractLoop != null && section.AbstractLoop.MeasureAbstractSection != null && section.AbstractLoop.MeasureAbstractSection.Sections != null ? section.AbstractLoop.MeasureAbstractSection.Sections.ToList() : new List<SectionsSection>()).SelectMany(section => section.SegmentGroupID != null ? section.SegmentGroupID.ToList() : new List<SectionsSectionSegmentGroupID>()).Where(segmentGroupId => {
                if (segmentGroupId.Value != null ? segmentGroupId.Value.ToLower().Equals(valueToBeSearched.ToLower()) : false)
                {
                    return true;
                }

                if (segmentGroupId.enabled.ToString().ToLower().Equals(valueToBeSearched.ToLower()))
                {
                    return true;
                }

                if (segmentGroupId.whenTestMode.ToString().ToLower().Equals(valueToBeSearched.ToLower()) && segmentGroupId.whenTestModeSpecified)
                {
                    return true;
                }

                return false;
            }).ToList(): new List<SectionsSectionSegmentGroupID>());
            return resultingSegmentGroupIds;
        }

        // 11.1.1 Buscas associadas aos parâmetros segmentGroupId correspondentes a uma secção
        /// <summary>
        /// Irá procurar uma determinada secção através de uma determinada segmentGroupId dessa secção.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="segmentGroupId">Apontador para o id de uma secção</param>
        /// <returns>Retorna a primeira secção encontrada através da pesquisa do segmentGroupId.</returns>
        public static SectionsSection SearchSectionBySegmentGroupId(QSEQTestRecord testRecord, SectionsSectionSegmentGroupID segmentGroupId)
        {
            // Only top-level sections are checked, and the result is null when none lists the ID.
            return testRecord.SectionGroups.SelectMany(sectionGroup => sectionGroup.Sections != null ? sectionGroup.Sections.ToList() : new List<SectionsSection>())
                .Where(section => section.SegmentGroupID != null ? section.SegmentGroupID.Contains(segmentGroupId) : false).FirstOrDefault();
        }

        // 11.1.2 Buscas associadas aos parâmetros segmentGroupId de um handhoverAbstract correspondente a uma secção
        /// <summary>
        /// Irá procurar uma determinada secção através de uma determinada segmentGroupId de uma determinada secção que é pertencente ao abstractLoop de handhoverAbstract.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="segmentGroupId">Apontador para o id de uma secção que é pertencente ao abstractLoop de handhoverAbstract</param>
        /// <returns>Retorna a primeira secção encontrada através da pesquisa do segmentGroupId.</returns>
        public static SectionsSection SearchHandhoverAbstractSectionBySegmentGroupId(QSEQTestRecord testRecord, SectionsSectionSegmentGroupID segmentGroupId)
        {
            // Only sections nested in handover abstract sections are checked. A missing
            // AbstractLoop, handover section or Sections array contributes nothing.
            return testRecord.SectionGroups.SelectMany(sectionGroup => sectionGroup.Sections != null ? sectionGroup.Sections.ToList() : new List<SectionsSection>()).SelectMany(section => section.AbstractLoop?.HandoverAbstractSection?.Sections != null ? section.AbstractLoop.HandoverAbstractSection.Sections.ToList() : new List<SectionsSection>()).Where(handoverAbstractSection => handoverAbstractSection.SegmentGroupID != null ? handoverAbstractSection.SegmentGroupID.Contains(segmentGroupId): false).FirstOrDefault();
        }

        /// <summary>
        /// Irá procurar uma determinada handhoverAbstractSection através de uma determinada secção.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="section">Apontador para uma secção</param>
        /// <returns>Retorna a primeira handhoverAbstractSection não-nula encontrada através da pesquisa da secção.</returns>
        public static SectionsSectionAbstractLoopHandoverAbstractSection SearchHandhoverAbstractBySection(QSEQTestRecord testRecord, SectionsSection section)
        {
            if(testRecord.SectionGroups == null)
            {
                return null;
            }
            // A section without a handover abstract section is mapped to an empty instance whose
            // Sections is null. The Where clause then filters it out, so the lambda never sees a
            // null element.
            return testRecord.SectionGroups.ToList().SelectMany(sectionGroup => sectionGroup.Sections != null ? sectionGroup.Sections.ToList() : new List<SectionsSection>()).Select(sectionObject => sectionObject.AbstractLoop?.HandoverAbstractSection ?? new SectionsSectionAbstractLoopHandoverAbstractSection()).Where(handoverAbstract => (handoverAbstract.Sections != null ? handoverAbstract.Sections.Contains(section) : false)).FirstOrDefault();
        }


        // 11.1.3 Buscas associadas aos parâmetros segmentGroupId de um measureAbstract correspondente a uma secção
        /// <summary>
        /// Irá procurar uma determinada secção através de uma determinada segmentGroupId de uma determinada secção que é pertencente ao abstractLoop de measureAbstract.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="segmentGroupId">Apontador para o id de uma secção que é pertencente ao abstractLoop de measureAbstract</param>
        /// <returns>Retorna a primeira secção encontrada através da pesquisa do segmentGroupId Associado a measureAbstract.</returns>
        public static SectionsSection SearchMeasureAbstractSectionBySegmentGroupId(QSEQTestRecord testRecord, SectionsSectionSegmentGroupID segmentGroupId)
        {
            // Only sections nested in measure abstract sections are checked, and the result is
            // null when none lists the ID.
            return testRecord.SectionGroups.SelectMany(sectionGroup => sectionGroup.Sections != null ? sectionGroup.Sections.ToList() : new List<SectionsSection>()).SelectMany(section => section.AbstractLoop?.MeasureAbstractSection?.Sections != null ? section.AbstractLoop.MeasureAbstractSection.Sections.ToList() : new List<SectionsSection>()).Where(handhoverAbstractSection => (handhoverAbstractSection.SegmentGroupID != null ? handhoverAbstractSection.SegmentGroupID.Contains(segmentGroupId) : false)).FirstOrDefault();
        }

        /// <summary>
        /// Irá procurar uma determinada measureAbstractSection através de uma determinada secção.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="section">Apontador para uma secção</param>
        /// <returns>Retorna a primeira measureAbstractSection encontrada através da pesquisa da secção.</returns>
        public static SectionsSectionAbstractLoopMeasureAbstractSection SearchMeasureAbstractBySection(QSEQTestRecord testRecord, SectionsSection section)
        {
            if (testRecord.SectionGroups == null)
            {
                return null;
            }
            // A missing measure abstract section is replaced by an empty instance with null
            // Sections, so it is dropped by the filter instead of being null-checked.
            return testRecord.SectionGroups.ToList().SelectMany(sectionGroup => sectionGroup.Sections != null ? sectionGroup.Sections.ToList() : new List<SectionsSection>()).Select(sectionItem => sectionItem.AbstractLoop?.MeasureAbstractSection ?? new SectionsSectionAbstractLoopMeasureAbstractSection()).Where(measureAbstract => (measureAbstract.Sections != null ? measureAbstract.Sections.Contains(section) : false)).FirstOrDefault();
        }



        // 12. Buscas associadas ao conteúdo das "segmentGroups"
        /// <summary>
        /// Irá procurar uma segmentGroup que que tenha um ficheiro determinado.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="valueToBeSearched">Apontador para o id ou file name de uma segmentGroup a ser especificado</param>
        /// <returns> Retorna a lista de segmentGroups que correspondem a pesquisa</returns>
        public static List<QSEQTestRecordSegmentGroup> SearchSegmentGroup(QSEQTestRecord testRecord, string valueToBeSearched)
        {
            if(testRecord.SegmentGroups == null)
            {
                return new List<QSEQTestRecordSegmentGroup>();
            }

            // A segment group matches on its ID or on its sequence XML file name, both compared
            // case-insensitively. Missing values never match.
            return testRecord.SegmentGroups.ToList()
                .Where(segmentGroup => (segmentGroup.ID != null ? segmentGroup.ID.ToLower() == valueToBeSearched.ToLower() : false) || ((segmentGroup.SequenceXmlFileName != null && segmentGroup.SequenceXmlFileName.Value != null) ? segmentGroup.SequenceXmlFileName.Value.ToLower().Equals(valueToBeSearched.ToLower()) : false)).ToList();
        }


        // 13. Buscas associadas aos índices do SegmentGroup
        /// <summary>
        /// Irá procurar uma determinada segmentGroup através de um determinado elemento que lhe pertença, ou seja, um segment, algorithm, dynamicAttributeValue ou attribute. 
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="attribute">Apontador para um attribute de um algorithm</param>
        /// <param name="dynamicAttributeValue">Apontador para um dynamicAttributeValue de um algorithm</param>
        /// <param name="segment">Apontador para um segment de uma segmentGroup</param>
        /// <param name="algorithm">Apontador para um algorithm de um segment</param>
        /// <returns>Devolverá os índices de acesso, bem como a segmentGroup quando encontrada na pesquisa</returns>
        public static Tuple<QSEQTestRecordSegmentGroup, List<int>> SearchSegmentGroup(QSEQTestRecord testRecord, QSEQTestRecordSegmentGroupSegment segment = null, QSEQTestRecordSegmentGroupSegmentAlgorithm algorithm = null,QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue dynamicAttributeValue = null, QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute attribute = null)
        {
            // The index path is [segmentGroup] for a segment, [segmentGroup, segment] for an
            // algorithm, [segmentGroup, segment, algorithm] for a dynamicAttributeValue, and
            // [segmentGroup, segment, algorithm, attribute] for an attribute. The
            // dynamicAttributeValue's own index is not added.
            List<int> indexes = new List<int>();
            QSEQTestRecordSegmentGroup segmentGroup = null;

            if (attribute != null)
            {
                algorithm = SearchAlgorithmByAttribute(testRecord, attribute);
            }

            // This step runs after the attribute step, so when both are given the algorithm that
            // owns the dynamicAttributeValue wins.
            if(dynamicAttributeValue != null)
            {
                algorithm = SearchAlgorithmByDynamicAttributeValue(testRecord, dynamicAttributeValue);
            }

            // The parent lookups call First() and throw when the element is not in testRecord.
            // With no arguments, the result is a null group and an empty list.
            if (algorithm != null)
            {
                segment = SearchSegmentByAlgorithm(testRecord, algorithm);
            }

            if (segment != null)
            {
                segmentGroup = SearchSegmentGroupBySegment(testRecord, segment);
                indexes.Add(testRecord.SegmentGroups.ToList().FindIndex(segmentGroupObject => segmentGroupObject.Equals(segmentGroup)));
            }

            // The segment index is added only when the search started at algorithm depth or
            // deeper.
            if (algorithm != null)
            {
                indexes.Add(segmentGroup.Segments.ToList().FindIndex(segmentObject => segmentObject.Equals(segment)));
            }

            // The algorithm index is added only when a child of the algorithm was given.
            if (dynamicAttributeValue != null || attribute != null)
            {
                indexes.Add(segment.Algorithms.ToList().FindIndex(algorithmObject => algorithmObject.Equals(algorithm)));
            }

            if (attribute != null)
            {
                indexes.Add(algorithm.Attributes.ToList().FindIndex(attributeObject => attributeObject.Equals(attribute)));
            }

            return new Tuple<QSEQTestRecordSegmentGroup, List<int>>(segmentGroup, indexes);
        }


        // 14. Buscas associadas ao conteúdo de uma determinada segmentGroup
        /// <summary>
        /// Irá procurar uma determinada segmentGroup através de um determinado segment.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="segment">Apontador para um segment de uma segmentGroup</param>
        /// <returns> Retorna a primeira segmentGroup encontrada através da pesquisa do segment especifico</returns>
        public static QSEQTestRecordSegmentGroup SearchSegmentGroupBySegment(QSEQTestRecord testRecord, QSEQTestRecordSegmentGroupSegment segment)
        {
            // First() throws when no segment group lists the segment, and groups with null
            // Segments are skipped.
            return testRecord.SegmentGroups.Where(sectionObject => sectionObject.Segments != null ? sectionObject.Segments.Contains(segment) : false).First();
        }


        // 15. Buscas associadas ao conteúdo das secções "Segments"
        /// <summary>
        /// Essa busca irá procurar os segment's que possuem o nome especificado no valor de pesquisa.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="valueToBeSearched">Apontador contendo o valor a ser pesquisado</param>
        /// <returns>Retorna uma lista de segments que combinem com o valor pesquisado</returns>
        public static List<QSEQTestRecordSegmentGroupSegment> SearchSegment(QSEQTestRecord testRecord, string valueToBeSearched)
        {
            if(testRecord.SegmentGroups == null)
            {
                return new List<QSEQTestRecordSegmentGroupSegment>();
            }

            // Segments match on name only, case-insensitively, and a null name never matches.
            return testRecord.SegmentGroups.ToList().SelectMany(segmentGroup => segmentGroup.Segments != null ? segmentGroup.Segments.ToList() : new List<QSEQTestRecordSegmentGroupSegment>())
                .Where(segment => segment.name != null ? segment.name.ToLower().Equals(valueToBeSearched.ToLower()): false).ToList();
        }

        /// <summary>
        /// Irá procurar uma determinada secção através de um determinado algorithm.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="algorithm">Apontador para a algorithm de uma secção</param>
        /// <returns>Retorna a primeira secção encontrada através da pesquisa da algorithm especifica.</returns>
        public static QSEQTestRecordSegmentGroupSegment SearchSegmentByAlgorithm(QSEQTestRecord testRecord, QSEQTestRecordSegmentGroupSegmentAlgorithm algorithm)
        {
            // First() throws when no segment lists the algorithm.
            return testRecord.SegmentGroups.SelectMany(segmentGroup => segmentGroup.Segments != null ? segmentGroup.Segments.ToList(): new  List<QSEQTestRecordSegmentGroupSegment>())
                .Where(segment => segment.Algorithms != null ? segment.Algorithms.Contains(algorithm) : false).First();
        }


        // 16. Buscas associadas a um algoritmo de uma segment
        /// <summary>
        /// Essa busca irá procurar os alrogithm's que possuem o repeatForEach igual ao valor especificado no valor de pesquisa ou possuem o nome especificado no valor de pesquisa.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="valueToBeSearched">Apontador contendo o valor a ser pesquisado</param>
        /// <returns>Retorna uma lista de secções que combinem com o valor pesquisado</returns>
        public static List<QSEQTestRecordSegmentGroupSegmentAlgorithm> SearchAlgorithm(QSEQTestRecord testRecord, string valueToBeSearched)
        {
            if (testRecord.SegmentGroups == null)
            {
                return new List<QSEQTestRecordSegmentGroupSegmentAlgorithm>();
            }

            // An algorithm matches on its name, or on repeatForEach when repeatForEachSpecified is
            // set.
            return testRecord.SegmentGroups.ToList().SelectMany(segmentGroup => segmentGroup.Segments != null? segmentGroup.Segments.ToList(): new List<QSEQTestRecordSegmentGroupSegment>()).SelectMany(segment => segment.Algorithms != null ? segment.Algorithms.ToList() : new  List<QSEQTestRecordSegmentGroupSegmentAlgorithm>())
                .Where(algorithm => ((algorithm.name != null ? algorithm.name.ToLower().Equals(valueToBeSearched.ToLower()): false) || (algorithm.repeatForEach.ToString().ToLower().Equals(valueToBeSearched.ToLower()) && algorithm.repeatForEachSpecified))).ToList();
        }

        /// <summary>
        /// Irá procurar um determinado algorithm através de um determinado dynamicAttributeValue.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="dynamicAttributeValue">Apontador para a secção dynamicAttributeValue de uma secção</param>
        /// <returns>Retorna a primeira secção encontrada através da pesquisa da dynamicAttributeValue especifica.</returns>
        public static QSEQTestRecordSegmentGroupSegmentAlgorithm SearchAlgorithmByDynamicAttributeValue(QSEQTestRecord testRecord, QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue dynamicAttributeValue)
        {
            // First() throws when no algorithm lists the dynamicAttributeValue.
            return testRecord.SegmentGroups.SelectMany(segmentGroup => segmentGroup.Segments != null ? segmentGroup.Segments.ToList() : new List<QSEQTestRecordSegmentGroupSegment>()).SelectMany(segment => segment.Algorithms != null ? segment.Algorithms.ToList() : new List<QSEQTestRecordSegmentGroupSegmentAlgorithm>())
                .Where(algorithm => algorithm.DynamicAttributeValue != null ? algorithm.DynamicAttributeValue.Contains(dynamicAttributeValue) : false).First();
        }

        /// <summary>
        /// Irá procurar um determinado algorithm através de um determinado attribute.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="attribute">Apontador para a secção attribute de uma secção</param>
        /// <returns>Retorna a primeira secção encontrada através da pesquisa da attribute especifica.</returns>
        public static QSEQTestRecordSegmentGroupSegmentAlgorithm SearchAlgorithmByAttribute(QSEQTestRecord testRecord, QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute attribute)
        {
            // First() throws when no algorithm lists the attribute.
            return testRecord.SegmentGroups.SelectMany(segmentGroup => segmentGroup.Segments != null ? segmentGroup.Segments.ToList() : new List<QSEQTestRecordSegmentGroupSegment>()).SelectMany(segment => segment.Algorithms != null ? segment.Algorithms.ToList() : new List<QSEQTestRecordSegmentGroupSegmentAlgorithm>())
                .Where(algorithm => algorithm.Attributes != null ? algorithm.Attributes.Contains(attribute): false).First();
        }



        // 17. Buscas associadas a um dynamicAttributeValue de um algoritmo de uma segment
        /// <summary>
        /// Essa busca irá procurar os dynamicAttributeValue's que possuem o nome igual ao valor especificado no valor de pesquisa.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="valueToBeSearched">Apontador contendo o valor a ser pesquisado</param>
        /// <returns>Retorna uma lista de dynamicAttributeValue que combinem com o valor pesquisado</returns>
        public static List<QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue> SearchDynamicAttributeValue(QSEQTestRecord testRecord, string valueToBeSearched)
        {
            if (testRecord.SegmentGroups == null)
            {
                return new List<QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue>();
            }
            return testRecord.SegmentGroups.ToList().SelectMany(segmentGroup => segmentGroup.Segments != null ? segmentGroup.Segments.ToList() : new List<QSEQTestRecordSegmentGroupSegment>()).SelectMany(segment => segment.Algorithms != null ? segment.Algorithms.ToList() : new List<QSEQTestRecordSegmentGroupSegmentAlgorithm>()).SelectMany(algorithm => algorithm.DynamicAttributeValue != null ? algorithm.DynamicAttributeValue.ToList() : new List<QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue>())
                .Where(dynamicAttributeValue => {
                    // source and whenTestMode count only when their Specified flags are set.
                    if (dynamicAttributeValue.source.ToString().ToLower().Equals(valueToBeSearched.ToLower()) && dynamicAttributeValue.sourceSpecified)
                    {
                        return true;
                    }

                    if (dynamicAttributeValue.attributeName != null ? dynamicAttributeValue.attributeName.ToLower().Equals(valueToBeSearched.ToLower()): false)
                    {
                        return true;
                    }

                    if (dynamicAttributeValue.whenTestMode.ToString().ToLower().Equals(valueToBeSearched.ToLower()) && dynamicAttributeValue.whenTestModeSpecified)
                    {
                        return true;
                    }

                    return false;
                }).ToList();
        }



        // 18. Buscas associadas a um atributo de um algoritmo de uma segment
        /// <summary>
        /// Essa busca irá procurar os attributos's que possuem o nome igual ao valor especificado no valor de pesquisa ou possuem o conteúdo especificado no valor de pesquisa.
        /// </summary>
        /// <param name="testRecord">Apontador para a Memória que contém todas as informações do ficheiro XML.</param>
        /// <param name="valueToBeSearched">Apontador contendo o valor a ser pesquisado</param>
        /// <returns>Retorna uma lista de attributos que combinem com o valor pesquisado</returns>
        public static List<QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute> SearchAttribute(QSEQTestRecord testRecord, string valueToBeSearched)
        {
            if (testRecord.SegmentGroups == null)
            {
                return new List<QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute>();
            }

            return testRecord.SegmentGroups.ToList().SelectMany(segmentGroup => segmentGroup.Segments != null ? segmentGroup.Segments.ToList() : new List<QSEQTestRecordSegmentGroupSegment>()).SelectMany(segment => segment.Algorithms != null ? segment.Algorithms.ToList() : new List<QSEQTestRecordSegmentGroupSegmentAlgorithm>()).SelectMany(algorithm => algorithm.Attributes != null ? algorithm.Attributes.ToList() : new List<QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute>())
                .Where(attribute => {
                    if (attribute.name != null ? attribute.name.ToLower().Equals(valueToBeSearched.ToLower()): false)
                    {
                        return true;
                    }

                    // When the name did not match, the result depends only on Value, and an
                    // attribute with a null Value does not match.
                    if (attribute.Value != null)
                    {
                        return attribute.Value.ToLower().Equals(valueToBeSearched.ToLower());
                    }

                    return false;
                }).ToList();
        }
    }
}
