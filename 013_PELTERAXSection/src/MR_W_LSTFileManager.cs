/*
 * Turns wood member check results into a report held as rows of string cells in
 * MR_LSTFile_Wood.CsvDatas, with one block per girder or column category. ConvertFile groups the
 * output records by 部材種別. For each of the two handled categories it writes title and formula rows
 * and the analysis case, material and section tables, then runs getCsvData once per member only to
 * fill a MaxCounter histogram and a list of per-section maxima. It then ranks those maxima by
 * RMRSMax within each section ID, writes the top entries in full through a second getCsvData call
 * that passes property data but no collectors, lists the rest four to a row, and ends the block
 * with the histogram. The GetNodeSet_Wood overloads resolve a member's end nodes and straight-line
 * length for the member rows. Rows are appended in call order to the one CsvDatas list, so the
 * order of these steps is the layout of the report.
 */
using PELTERA.Stan;

namespace PELTERA.XSection
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class MR_W_LSTFileManager
    {
        /// <summary>
        /// Builds the whole report in one pass over the output records; pltFile is taken but not
        /// read in this body. The result holds only rows for W_Girder and W_Column records, so
        /// input without either category returns an object whose CsvDatas gets nothing added here.
        /// </summary>
        public static MR_LSTFile_Wood ConvertFile(MR_PS_OUTFile_Wood mr_ps_outFile_wood, DatFile datFile, PltFile pltFile, MR_inputFile mr_inputFile, string filePath, MR_W_propertyFile mr_propertyFile_wood, bool isCalcBurn)
        {
            MR_LSTFile_Wood wood = new MR_LSTFile_Wood();
            PLMFile pLMFile = new PLMFile();
            // SortedDictionary orders the category groups by the CrossSectionElementType value, so
            // the girder and column blocks appear in enum order rather than in record order. Each
            // list keeps the records of its category in their original order.
            SortedDictionary<CrossSectionElementType, List<MR_PS_OUTData_Wood>> mr_w_ps_outDataDic = new SortedDictionary<CrossSectionElementType, List<MR_PS_OUTData_Wood>>((from x in mr_ps_outFile_wood.Datas
                                                                                                                                                                               group x by x.部材種別).ToDictionary(xGroup => xGroup.Key, xGroup => xGroup.ToList()));
            // Maps each cross-section case number to its analysis case type for getCsvData.
            // ToDictionary throws ArgumentException if two analysis cases share a
            // CrossSectionCaseNo, so those numbers must be unique.
            Dictionary<int, AnalysisCaseType> analysisCaseTypeDic = (from x in mr_inputFile.MR_AnalysisCases
                                                                     select x).ToDictionary(x => x.CrossSectionCaseNo, x => x.AnalysisCaseType);
            // Material number to name, used to fill the material column of the section table;
            // duplicate material numbers in datFile make ToDictionary throw.
            Dictionary<int, string> matNoNameDic = (from x in datFile.Materials
                                                    select x).ToDictionary(x => x.No, x => x.Name);
            // One pass per category present in the output data; a category with no records never
            // gets a block.
            foreach (KeyValuePair<CrossSectionElementType, List<MR_PS_OUTData_Wood>> keyValuePair in mr_w_ps_outDataDic)
            {
                // These locals are assigned only in the girder branch and each is set before it is
                // read within the same pass.
                List<string> list;
                List<string> list2;
                List<string> list3;
                List<string> list4;
                List<string> list5;
                List<string> list6;
                List<string> list7;
                List<string> list8;
                StanModel_Calculation_Case stanModel_Calculation_Case;
                MR_AnalysisCase_Wood mr_analysisCase_Wood;
                List<string> list12;
                StanModel_Material stanModel_Material;
                List<string> list13;
                StanModel_Section stanModel_Section;
                MR_propertyData_Wood mr_propertyData_Wood;
                List<string> list14;
                // Only W_Girder and W_Column groups produce output. Any other category reaches the
                // continue below and adds no rows, not even a histogram.
                if (keyValuePair.Key == CrossSectionElementType.W_Girder)
                {
                    list = new List<string>();
                    // isCalcBurn changes only the title cell of the girder block; the column block
                    // uses W_COLUMN_KEYWORD whatever the flag.
                    if (isCalcBurn)
                    {
                        list.Add("木梁部材の断面算定（燃え代検定）");
                    }
                    else
                    {
                        list.Add(W_GIRDER_KEYWORD);
                    }
                    // Fixed rows stating how each check ratio is formed; the leading empty cell
                    // indents the formula one column under the heading.
                    list2 = new List<string> { "断面算定方法" };
                    list3 = new List<string> { "", "圧縮検定比=AF/(A*fc)" };
                    list4 = new List<string> { "", "引張検定比=AF/(A*ft)" };
                    list5 = new List<string> { "", "曲げ検定比=BM/(Z*fb)" };
                    list6 = new List<string> { "", "せん断検定比=SF/(AW*fs)" };
                    list7 = new List<string> { "", "(曲げ+圧縮)検定比=AF/(A*fc)+BM/(Z*fb)" };
                    list8 = new List<string> { "", "(曲げ+引張)検定比=AF/(A*ft)+BM/(Z*fb)" };
                    wood.CsvDatas.Add(list);
                    wood.CsvDatas.Add(list2);
                    wood.CsvDatas.Add(list3);
                    wood.CsvDatas.Add(list4);
                    wood.CsvDatas.Add(list5);
                    wood.CsvDatas.Add(list6);
                    wood.CsvDatas.Add(list7);
                    wood.CsvDatas.Add(list8);
                    // Records the path of the analysis input the report came from, as given by the
                    // caller.
                    wood.CsvDatas.Add(new List<string> { "応力解析入力データ", filePath });
                    wood.CsvDatas.Add(new List<string> { "解析ケース定義", "断面算定ケース番号", "解析ケース番号", "解析ケース名", "荷重種別", "常時/積雪" });
                    // One row per analysis case, in input order. Each case needs a calculation
                    // case in datFile with the same number and a wood case with the same
                    // cross-section case number; if either Find returns null, reading Name or
                    // SnowStressAdoption below throws NullReferenceException.
                    using (List<MR_AnalysisCase>.Enumerator enumerator = mr_inputFile.MR_AnalysisCases.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            MR_AnalysisCase analysisCase = enumerator.Current;
                            stanModel_Calculation_Case = datFile.CalculationCases.Find((StanModel_Calculation_Case x) => x.No == analysisCase.CalculationCaseNo);
                            mr_analysisCase_Wood = mr_inputFile.MR_AnalysisCases_Wood.Find((MR_AnalysisCase_Wood x) => x.CrossSectionCaseNo == analysisCase.CrossSectionCaseNo);
                            List<List<string>> csvDatas = wood.CsvDatas;
                            list12 = new List<string>
                            {
                                ""
                            };
                            list12.Add(analysisCase.CrossSectionCaseNo.ToString());
                            list12.Add(analysisCase.CalculationCaseNo.ToString());
                            list12.Add(stanModel_Calculation_Case.Name);
                            // The Common dictionaries turn enum values into display labels; a
                            // value missing from either dictionary throws KeyNotFoundException.
                            list12.Add(Common.ANALYSIS_CASE_TYPE_DIC[analysisCase.AnalysisCaseType]);
                            list12.Add(Common.SNOW_STRESS_ADOPTION_DIC[mr_analysisCase_Wood.SnowStressAdoption]);
                            csvDatas.Add(list12);
                        }
                    }
                    wood.CsvDatas.Add(new List<string> { "材料定義", "材料番号", "材料名", "E(N/mm2)", "Fc(N/mm2)", "Ft(N/mm2)", "Fb(N/mm2)", "Fs(N/mm2)" });
                    // Material rows combine two sources: E comes from the datFile material with
                    // the same number, while Fc, Ft, Fb and Fs come from the wood input. A wood
                    // material with no datFile match makes stanModel_Material null and the Name
                    // read throws.
                    using (List<MR_Material_Wood>.Enumerator enumerator2 = mr_inputFile.MR_Material_Wood.GetEnumerator())
                    {
                        while (enumerator2.MoveNext())
                        {
                            MR_Material_Wood material = enumerator2.Current;
                            stanModel_Material = datFile.Materials.Find((StanModel_Material x) => x.No == material.材料番号);
                            List<List<string>> csvDatas2 = wood.CsvDatas;
                            list13 = new List<string>
                            {
                                ""
                            };
                            list13.Add(material.材料番号.ToString());
                            list13.Add(stanModel_Material.Name);
                            list13.Add(stanModel_Material.E.ToString());
                            list13.Add(material.Fc.ToString());
                            list13.Add(material.Ft.ToString());
                            list13.Add(material.Fb.ToString());
                            list13.Add(material.Fs.ToString());
                            csvDatas2.Add(list13);
                        }
                    }
                    wood.CsvDatas.Add(new List<string> { "断面定義", "断面記号", "材料名", "B(mm)", "D(mm)", "A(mm2)", "AWX(mm2)", "AWY(mm2)", "IX(mm4)", "IY(mm4)", "ZX(mm3)", "ZY(mm3)" });
                    // Lists only girder sections. A section is written when both a datFile section
                    // with the same 断面ID and property data with the same 断面記号 exist; otherwise it
                    // is skipped without a row or message.
                    using (List<MR_Section_Wood>.Enumerator enumerator3 = (from x in mr_inputFile.MR_Sections_Wood
                                                                           where x.部材種別 == CrossSectionElementType.W_Girder
                                                                           select x).ToList().GetEnumerator())
                    {
                        while (enumerator3.MoveNext())
                        {
                            MR_Section_Wood girderSection = enumerator3.Current;
                            stanModel_Section = datFile.Sections.Find((StanModel_Section x) => x.断面ID == girderSection.断面記号);
                            mr_propertyData_Wood = mr_propertyFile_wood.Datas.Find((MR_propertyData_Wood x) => x.断面記号 == girderSection.断面記号);
                            if (stanModel_Section != null && mr_propertyData_Wood != null)
                            {
                                list14 = new List<string>();
                                list14.Add("");
                                list14.Add(mr_propertyData_Wood.断面記号);
                                // The property data's material number must be a key of
                                // matNoNameDic, otherwise the indexer throws KeyNotFoundException.
                                list14.Add(matNoNameDic[mr_propertyData_Wood.材料番号]);
                                list14.Add(mr_propertyData_Wood.B.ToString());
                                list14.Add(mr_propertyData_Wood.D.ToString());
                                // Values are written with plain ToString here rather than
                                // MR_LSTExt.ToStrUnit, so their formatting follows the default
                                // numeric format. Cells follow the header order from B through ZY.
                                list14.Add(mr_propertyData_Wood.A.ToString());
                                list14.Add(mr_propertyData_Wood.As.ToString());
                                list14.Add(mr_propertyData_Wood.As_orthgonal.ToString());
                                list14.Add(mr_propertyData_Wood.I_orthogonal.ToString());
                                list14.Add(mr_propertyData_Wood.I.ToString());
                                list14.Add(mr_propertyData_Wood.Z_orthogonal.ToString());
                                list14.Add(mr_propertyData_Wood.Z.ToString());
                                wood.CsvDatas.Add(list14);
                            }
                        }
                    }
                }
                else if (keyValuePair.Key == CrossSectionElementType.W_Column)
                {
                    // Same layout and lookups as the girder branch, with the column title and only
                    // sections whose 部材種別 is W_Column in the section table.
                    List<string> list15 = new List<string> { W_COLUMN_KEYWORD };
                    List<string> list16 = new List<string> { "断面算定方法" };
                    List<string> list17 = new List<string> { "", "圧縮検定比=AF/(A*fc)" };
                    List<string> list18 = new List<string> { "", "引張検定比=AF/(A*ft)" };
                    List<string> list19 = new List<string> { "", "曲げ検定比=BM/(Z*fb)" };
                    List<string> list20 = new List<string> { "", "せん断検定比=SF/(AW*fs)" };
                    List<string> list21 = new List<string> { "", "(曲げ+圧縮)検定比=AF/(A*fc)+BM/(Z*fb)" };
                    List<string> list22 = new List<string> { "", "(曲げ+引張)検定比=AF/(A*ft)+BM/(Z*fb)" };
                    wood.CsvDatas.Add(list15);
                    wood.CsvDatas.Add(list16);
                    wood.CsvDatas.Add(list17);
                    wood.CsvDatas.Add(list18);
                    wood.CsvDatas.Add(list19);
                    wood.CsvDatas.Add(list20);
                    wood.CsvDatas.Add(list21);
                    wood.CsvDatas.Add(list22);
                    wood.CsvDatas.Add(new List<string> { "応力解析入力データ", filePath });
                    wood.CsvDatas.Add(new List<string> { "解析ケース定義", "断面算定ケース番号", "解析ケース番号", "解析ケース名", "荷重種別", "常時/積雪" });
                    using (List<MR_AnalysisCase>.Enumerator enumerator = mr_inputFile.MR_AnalysisCases.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            MR_AnalysisCase analysisCase = enumerator.Current;

                            // Same precondition as the girder table: a missing calculation case or
                            // wood case makes item or item2 null and the next reads throw.
                            StanModel_Calculation_Case item = datFile.CalculationCases.Find((StanModel_Calculation_Case x) => x.No == analysisCase.CalculationCaseNo);
                            MR_AnalysisCase_Wood item2 = mr_inputFile.MR_AnalysisCases_Wood.Find((MR_AnalysisCase_Wood x) => x.CrossSectionCaseNo == analysisCase.CrossSectionCaseNo);
                            List<List<string>> csvDatas3 = wood.CsvDatas;
                            List<string> item3 = new List<string>
                            {
                                ""
                            };
                            item3.Add(analysisCase.CrossSectionCaseNo.ToString());
                            item3.Add(analysisCase.CalculationCaseNo.ToString());
                            item3.Add(item.Name);
                            item3.Add(Common.ANALYSIS_CASE_TYPE_DIC[analysisCase.AnalysisCaseType]);
                            item3.Add(Common.SNOW_STRESS_ADOPTION_DIC[item2.SnowStressAdoption]);
                            csvDatas3.Add(item3);
                        }
                    }
                    wood.CsvDatas.Add(new List<string> { "材料定義", "材料番号", "材料名", "E(N/mm2)", "Fc(N/mm2)", "Ft(N/mm2)", "Fb(N/mm2)", "Fs(N/mm2)" });
                    using (List<MR_Material_Wood>.Enumerator enumerator2 = mr_inputFile.MR_Material_Wood.GetEnumerator())
                    {
                        while (enumerator2.MoveNext())
                        {
                            MR_Material_Wood material = enumerator2.Current;

                            // A wood material without a datFile material of the same number leaves
                            // item4 null, and item4.Name throws.
                            StanModel_Material item4 = datFile.Materials.Find((StanModel_Material x) => x.No == material.材料番号);
                            List<List<string>> csvDatas4 = wood.CsvDatas;
                            List<string> item5 = new List<string>
                            {
                                ""
                            };
                            item5.Add(material.材料番号.ToString());
                            item5.Add(item4.Name);
                            item5.Add(item4.E.ToString());
                            item5.Add(material.Fc.ToString());
                            item5.Add(material.Ft.ToString());
                            item5.Add(material.Fb.ToString());
                            item5.Add(material.Fs.ToString());
                            csvDatas4.Add(item5);
                        }
                    }
                    wood.CsvDatas.Add(new List<string> { "断面定義", "断面記号", "材料名", "B(mm)", "D(mm)", "A(mm2)", "AWX(mm2)", "AWY(mm2)", "IX(mm4)", "IY(mm4)", "ZX(mm3)", "ZY(mm3)" });
                    using (List<MR_Section_Wood>.Enumerator enumerator3 = (from x in mr_inputFile.MR_Sections_Wood
                                                                           where x.部材種別 == CrossSectionElementType.W_Column
                                                                           select x).ToList().GetEnumerator())
                    {
                        while (enumerator3.MoveNext())
                        {
                            MR_Section_Wood columnSection = enumerator3.Current;

                            // As for girders, a column section is written only when both lookups
                            // succeed.
                            StanModel_Section item6 = datFile.Sections.Find((StanModel_Section x) => x.断面ID == columnSection.断面記号);
                            MR_propertyData_Wood item7 = mr_propertyFile_wood.Datas.Find((MR_propertyData_Wood x) => x.断面記号 == columnSection.断面記号);
                            if (item6 != null && item7 != null)
                            {
                                List<string> item8 = new List<string>();
                                item8.Add("");
                                item8.Add(item7.断面記号);
                                item8.Add(matNoNameDic[item7.材料番号]);
                                item8.Add(item7.B.ToString());
                                item8.Add(item7.D.ToString());
                                item8.Add(item7.A.ToString());
                                item8.Add(item7.As.ToString());
                                item8.Add(item7.As_orthgonal.ToString());
                                item8.Add(item7.I_orthogonal.ToString());
                                item8.Add(item7.I.ToString());
                                item8.Add(item7.Z_orthogonal.ToString());
                                item8.Add(item7.Z.ToString());
                                wood.CsvDatas.Add(item8);
                            }
                        }
                    }
                }
                else
                {
                    continue;
                }
                // A fresh counter and maxima list per category, so the histogram and the rankings
                // below cover only this category's members.
                MaxCounter counter = new MaxCounter();
                List<SectionMaxData> list25 = new List<SectionMaxData>();
                // First pass: records are grouped by 要素種別 and then by 部材番号, so getCsvData sees
                // every record of one member across all positions, cases and directions.
                foreach (KeyValuePair<MemberTrussType, List<MR_PS_OUTData_Wood>> keyValuePair2 in (from x in keyValuePair.Value
                                                                                                   group x by x.要素種別).ToDictionary(xGroup => xGroup.Key, xGroup => xGroup.ToList()))
                {
                    foreach (KeyValuePair<int, List<MR_PS_OUTData_Wood>> keyValuePair3 in (from x in keyValuePair2.Value
                                                                                           group x by x.部材番号).ToDictionary(xGroup => xGroup.Key, xGroup => xGroup.ToList()))
                    {
                        // The returned rows are discarded; this call is made only for its effect
                        // on counter and list25. Passing null property data means no property
                        // lookups happen here.
                        getCsvData(keyValuePair3.Key, keyValuePair3.Value, keyValuePair2.Key, datFile, keyValuePair.Key, mr_inputFile, counter, list25, analysisCaseTypeDic, null);
                    }
                }
                // Each section ID gets its own result block. Within it, entries are sorted by
                // RMRSMax from largest to smallest, so mrs2[0] is the worst member for that
                // section.
                foreach (IGrouping<string, SectionMaxData> grouping in (from x in list25
                                                                        group x by x.断面ID).ToList())
                {
                    List<SectionMaxData> mrs2 = (from x in grouping
                                                 orderby x.RMRSMax descending
                                                 select x).ToList();
                    // NEW_LINE_LIST is a shared spacer row from Common; it is added by reference,
                    // not copied.
                    wood.CsvDatas.Add(Common.NEW_LINE_LIST);
                    // First never throws here, because a group from GroupBy holds at least one
                    // entry.
                    SectionMaxData sectionMaxDataLine = mrs2.First();
                    wood.CsvDatas.Add(new List<string> { "検定結果", "断面記号", "最大検定値の要素種別", "最大検定値の部材番号", "最大検定値" });
                    List<List<string>> csvDatas5 = wood.CsvDatas;
                    List<string> item9 = new List<string>
                    {
                        "",
                        sectionMaxDataLine.断面ID,
                        sectionMaxDataLine.要素種別.ToString()
                    };
                    item9.Add(sectionMaxDataLine.部材番号.ToString());
                    item9.Add(sectionMaxDataLine.RMRSMax.ToString());
                    csvDatas5.Add(item9);
                    int num;
                    // How many entries get full detail. An OutputTopSectionElem of 0 means all.
                    // With 7 entries, a setting of 3 gives num 3, and a setting of 10 or 0 gives
                    // num 7.
                    if (mr_inputFile.MR_Control_Wood.OutputTopSectionElem == 0 || mrs2.Count <= mr_inputFile.MR_Control_Wood.OutputTopSectionElem)
                    {
                        num = mrs2.Count;
                    }
                    else
                    {
                        num = mr_inputFile.MR_Control_Wood.OutputTopSectionElem;
                    }
                    for (int j = 0; j < num; j++)
                    {

                        SectionMaxData sectionElem = mrs2[j];
                        // Reselects from all output data only the records of this member that
                        // carry this section ID. A member whose positions use different sections
                        // is thus split across section blocks, unlike the first pass.
                        List<MR_PS_OUTData_Wood> mr_w_ps_outDataSectionElem = (from x in mr_ps_outFile_wood.Datas
                                                                               where x.部材種別 == sectionElem.部材種別 && x.要素種別 == sectionElem.要素種別 && x.部材番号 == sectionElem.部材番号 && x.断面記号 == sectionElem.断面ID
                                                                               select x).ToList();
                        // Property data is matched by member number and element type, not by
                        // section. If none is found, mr_property_wood is null and getCsvData
                        // writes the member row without the property columns.
                        MR_propertyData_Wood mr_property_wood = mr_propertyFile_wood.Datas.Find((MR_propertyData_Wood x) => x.部材番号 == sectionElem.部材番号 && x.要素種別 == sectionElem.要素種別);
                        // Second pass with null collectors, so the counter and list25 are not
                        // updated twice; only the returned rows are kept.
                        List<List<string>> collection = getCsvData(sectionElem.部材番号, mr_w_ps_outDataSectionElem, sectionElem.要素種別, datFile, sectionElem.部材種別, mr_inputFile, null, null, analysisCaseTypeDic, mr_property_wood);
                        wood.CsvDatas.AddRange(collection);
                    }
                    wood.CsvDatas.Add(Common.NEW_LINE_LIST);
                    List<string> list33 = new List<string>();
                    // Entries after the detailed ones go into a compact table of four entries per
                    // row. With 10 entries and num 3, the header repeats min(7, 4) = 4 times, and
                    // rows flush at k = 6 ((6-3) % 4 == 3) and at k = 9 (the last), giving rows of
                    // 4 and 3 entries. If num equals the count, the loop does not run and no
                    // header is written.
                    for (int k = num; k < mrs2.Count; k++)
                    {
                        SectionMaxData section = mrs2[k];
                        // The header is written once, before the first compact entry, and sized to
                        // at most four column groups.
                        if (k == num)
                        {
                            int num2 = mrs2.Count - num;
                            int num3 = (num2 < 4) ? num2 : 4;
                            List<string> list34 = new List<string>();
                            for (int l = 0; l < num3; l++)
                            {
                                list34.AddRange(new List<string>
                                {
                                    Common.EMPTY,
                                    "部材番号",
                                    "要素種別",
                                    "RM",
                                    "RS"
                                });
                            }
                            wood.CsvDatas.Add(list34);
                        }
                        List<string> list35 = list33;
                        List<string> collection2 = new List<string>
                        {
                            Common.EMPTY,
                            section.部材番号.ToString()
                        };
                        collection2.Add(section.要素種別.ToString());
                        collection2.Add(MR_LSTExt.ToStrUnit(section.RmMax));
                        collection2.Add(MR_LSTExt.ToStrUnit(section.RsMax));
                        list35.AddRange(collection2);
                        if ((k - num) % 4 == 3 || k == mrs2.Count - 1)
                        {
                            // ToList copies the accumulated cells before Clear. Adding list33
                            // itself would leave the stored row empty, and later rows would be
                            // appended into it.
                            wood.CsvDatas.Add(list33.ToList());
                            list33.Clear();
                        }
                    }
                }
                // The histogram covers every member of this category from the first pass and is
                // written once, after all section blocks.
                List<List<string>> collection3 = counter.GetMaxCounterCsvStr();
                wood.CsvDatas.AddRange(collection3);
                wood.CsvDatas.Add(Common.NEW_LINE_LIST);
            }
            return wood;
        }

        /// <summary>
        /// Finds the end nodes of the member or truss with the same number. If several match, the
        /// last match wins. If none match, both node numbers stay -1 and are passed on unchanged.
        /// </summary>
        public static NodeSet_Wood GetNodeSet_Wood(MR_PS_OUTData_Wood mr_ps_outData, DatFile datFile)
        {
            int nodeNoI = -1;
            int nodeNoJ = -1;
            MemberTrussType 要素種別 = mr_ps_outData.要素種別;
            // Element types other than MEMBER and TRUSS leave both node numbers at -1.
            switch (要素種別)
            {
                case MemberTrussType.MEMBER:
                    foreach (StanModel_Member member in datFile.Members)
                    {
                        if (member.部材番号 == mr_ps_outData.部材番号)
                        {
                            nodeNoI = member.NodeNoI;
                            nodeNoJ = member.NodeNoJ;
                        }
                    }
                    break;
                case MemberTrussType.TRUSS:
                    foreach (StanModel_Truss 要素 in datFile.Trusses)
                    {
                        if (要素.部材番号 == mr_ps_outData.部材番号)
                        {
                            nodeNoI = 要素.NodeNoI;
                            nodeNoJ = 要素.NodeNoJ;
                        }
                    }
                    break;
            }
            return GetNodeSet_Wood(nodeNoI, nodeNoJ, datFile);
        }

        /// <summary>
        /// Takes the end nodes directly from the member record without searching datFile.Members,
        /// then computes the length as the number-based overload does.
        /// </summary>
        public static NodeSet_Wood GetNodeSet_Wood(StanModel_Member member, DatFile datFile)
        {
            int nodeNoI = member.NodeNoI;
            int nodeNoJ = member.NodeNoJ;
            return GetNodeSet_Wood(nodeNoI, nodeNoJ, datFile);
        }

        /// <summary>
        /// The node numbers are used as keys of datFile.Nodes, while the result carries each node's
        /// own No. The length is the straight-line distance. For example, (0,0,0) to (3,4,0) gives
        /// 5 in model units.
        /// </summary>
        public static NodeSet_Wood GetNodeSet_Wood(int nodeNoI, int nodeNoJ, DatFile datFile)
        {
            StanModel_Node stanModel_Node = datFile.Nodes[nodeNoI];
            StanModel_Node stanModel_Node2 = datFile.Nodes[nodeNoJ];
            double num = Math.Pow(Math.Pow(stanModel_Node.X - stanModel_Node2.X, 2.0) + Math.Pow(stanModel_Node.Y - stanModel_Node2.Y, 2.0) + Math.Pow(stanModel_Node.Z - stanModel_Node2.Z, 2.0), 0.5);
            return new NodeSet_Wood(stanModel_Node.No, stanModel_Node2.No, num);
        }

        /// <summary>
        /// Builds the rows for one member: a header, a member row, then for each section position a
        /// position row, a case header and one row per cross-section case and check direction. It
        /// works in two modes. With maxCounter and sectionRmRsMaxis set, it also records maxima for
        /// ranking. With mr_property_wood set, it appends the property columns to the member row.
        /// Callers here use one mode or the other.
        /// </summary>
        private static List<List<string>> getCsvData(int 部材番号, List<MR_PS_OUTData_Wood> filter_mr_w_ps_outData, MemberTrussType 要素種別, DatFile datFile, CrossSectionElementType 部材種別, MR_inputFile mr_inputFile, MaxCounter maxCounter, List<SectionMaxData> sectionRmRsMaxis, Dictionary<int, AnalysisCaseType> analysisCaseTypeDic, MR_propertyData_Wood mr_property_wood)
        {
            List<List<string>> list = new List<List<string>>();
            // The first header cell starts with Common.NEW_LINE, which puts a line break inside
            // the cell ahead of its label.
            List<string> item = new List<string>
            {
                Common.NEW_LINE + "要素種別",
                "部材番号",
                "デフォルト断面符号",
                "I端節点",
                "J端節点",
                "L(mm)",
                "Lkx(mm)",
                "Lky(mm)",
                "Lex(mm)",
                "Ley(mm)",
                "材料名",
                "B(mm)",
                "D(mm)",
                "A(mm2)",
                "AWX(mm2)",
                "AWY(mm2)",
                "IX(mm4)",
                "IY(mm4)",
                "ZX(mm3)",
                "ZY(mm3)"
            };
            list.Add(item);
            List<string> list2 = new List<string>();
            list2.Add(要素種別.ToString());
            list2.Add(部材番号.ToString());
            // End nodes are taken from the first record, so all records passed in are taken to
            // belong to the same member. First throws InvalidOperationException on an empty list.
            NodeSet_Wood nodeSet_Wood = GetNodeSet_Wood(filter_mr_w_ps_outData.First<MR_PS_OUTData_Wood>(), datFile);
            UnitUtil.UnitCombination inputUnit;
            UnitUtil.UnitCombination outputUnit;
            // Only lengthFactor is used from these factors. It scales the node-to-node length from
            // model units to report units; for example, a length of 5 with a factor of 1000 is
            // written as 5000.
            UnitUtil.UnitCombination.BuildUnitCombination(datFile.Control, out inputUnit, out outputUnit);
            double forceFactor;
            double lengthFactor;
            double stressFactor;
            UnitUtil.UnitCombination.FactorToMR(inputUnit, out forceFactor, out lengthFactor, out stressFactor);
            string item2 = MR_LSTExt.ToStrUnit(nodeSet_Wood.Length * lengthFactor);
            string text = string.Empty;
            switch (要素種別)
            {
                case MemberTrussType.MEMBER:
                    // The default section ID comes from the model member or truss with the same
                    // number. A missing one makes Find return null and the 断面ID read throws; other
                    // element types leave the cell empty.
                    text = datFile.Members.Find((StanModel_Member x) => x.部材番号 == 部材番号).断面ID;
                    break;
                case MemberTrussType.TRUSS:
                    text = datFile.Trusses.Find((StanModel_Truss x) => x.部材番号 == 部材番号).断面ID;
                    break;
            }
            list2.Add(text);
            list2.Add(nodeSet_Wood.NodeI.ToString());
            list2.Add(nodeSet_Wood.NodeJ.ToString());
            list2.Add(item2);
            // In the first pass this is null, so the member row stops after L and is shorter than
            // the header; those rows are discarded there anyway.
            if (mr_property_wood != null)
            {
                list2.Add(MR_LSTExt.ToStrUnit(mr_property_wood.Lk));
                list2.Add(MR_LSTExt.ToStrUnit(mr_property_wood.Lk_orthogonal));
                list2.Add(MR_LSTExt.ToStrUnit(mr_property_wood.Le));
                list2.Add(MR_LSTExt.ToStrUnit(mr_property_wood.Le_orthogonal));
                // The material name is looked up in datFile by the property's material number; a
                // missing material makes Find return null and Name throws.
                list2.Add(datFile.Materials.Find((StanModel_Material x) => x.No == mr_property_wood.材料番号).Name);
                list2.Add(MR_LSTExt.ToStrUnit(mr_property_wood.B));
                list2.Add(MR_LSTExt.ToStrUnit(mr_property_wood.D));
                list2.Add(MR_LSTExt.ToStrUnit(mr_property_wood.A));
                list2.Add(MR_LSTExt.ToStrUnit(mr_property_wood.As));
                list2.Add(MR_LSTExt.ToStrUnit(mr_property_wood.As_orthgonal));
                list2.Add(MR_LSTExt.ToStrUnit(mr_property_wood.I));
                list2.Add(MR_LSTExt.ToStrUnit(mr_property_wood.I_orthogonal));
                list2.Add(MR_LSTExt.ToStrUnit(mr_property_wood.Z));
                list2.Add(MR_LSTExt.ToStrUnit(mr_property_wood.Z_orthogonal));
            }
            list.Add(list2);
            // Each section position gets its own block and its own maxima.
            Dictionary<SectionPositionType, List<MR_PS_OUTData_Wood>> dictionary = (from x in filter_mr_w_ps_outData
                                                                                    group x by x.断面位置).ToDictionary(xGroup => xGroup.Key, xGroup => xGroup.ToList());
            // num4 is the member's largest ratio over every position, case and direction, taken as
            // max(combined, shear) for each row. It feeds the histogram once per call.
            double num4 = 0.0;
            foreach (KeyValuePair<SectionPositionType, List<MR_PS_OUTData_Wood>> keyValuePair in dictionary)
            {
                // Per-position maxima: num5 for the combined or axial ratio, num6 for shear, num7
                // for the larger of the two. Starting at 0 means negative ratios never raise them;
                // a position with only negative values records 0.
                double num5 = 0.0;
                double num6 = 0.0;
                double num7 = 0.0;
                list.Add(new List<string>
                {
                    "",
                    "検定位置",
                    "断面記号"
                });
                List<string> list3 = new List<string>();
                list3.Add("");
                switch (keyValuePair.Key)
                {
                    case SectionPositionType.I_Node:
                        list3.Add("始端");
                        break;
                    case SectionPositionType.I_Joint:
                        list3.Add("I端側ジョイント位置");
                        break;
                    case SectionPositionType.Center:
                        list3.Add("中央");
                        break;
                    case SectionPositionType.J_Joint:
                        list3.Add("J端側ジョイント位置");
                        break;
                    case SectionPositionType.J_Node:
                        list3.Add("終端");
                        break;
                }
                // The section ID shown for the position is taken from its first record, so records
                // at one position are expected to share a section.
                string sectionID = keyValuePair.Value[0].断面記号;
                list3.Add(sectionID);
                list.Add(list3);
                list.Add(new List<string>
                {
                    "",
                    "",
                    "断面算定ケース番号",
                    "解析ケース番号",
                    "荷重種別",
                    "積雪考慮種別",
                    "検定方向",
                    "AF(N)",
                    "BM(N*mm)",
                    "SF(N)",
                    "σct(N/mm2)",
                    "σb(N/mm2)",
                    "τ(N/mm2)",
                    "fc(N/mm2)",
                    "ft(N/mm2)",
                    "fb(N/mm2)",
                    "fs(N/mm2)",
                    "圧縮検定",
                    "引張検定",
                    "曲げ検定",
                    "せん断検定",
                    "曲げ+圧縮検定",
                    "曲げ+引張検定"
                });
                // Groups by cross-section case and then by check direction. Only the first record
                // of each direction group is printed and used for the maxima; any further records
                // in that group are not read.
                using (Dictionary<int, List<MR_PS_OUTData_Wood>>.Enumerator enumerator2 = (from x in keyValuePair.Value
                                                                                           group x by x.CrossSectionCaseNo).ToDictionary(xGroup => xGroup.Key, xGroup => xGroup.ToList()).GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        KeyValuePair<int, List<MR_PS_OUTData_Wood>> caseGroup = enumerator2.Current;
                        using (Dictionary<VerificationAngleType, List<MR_PS_OUTData_Wood>>.Enumerator enumerator3 = (from x in caseGroup.Value
                                                                                                                    group x by x.検定方向).ToDictionary(xGroup => xGroup.Key, xGroup => xGroup.ToList()).GetEnumerator())
                        {
                            while (enumerator3.MoveNext())
                            {
                                KeyValuePair<VerificationAngleType, List<MR_PS_OUTData_Wood>> directionGroup = enumerator3.Current;

                                double num8 = 0.0;
                                double num9 = 0.0;
                                List<string> list4 = new List<string>();
                                list4.Add("");
                                list4.Add("");
                                list4.Add(caseGroup.Value[0].CrossSectionCaseNo.ToString());
                                list4.Add(caseGroup.Value[0].CalculationCaseNo.ToString());
                                // Throws KeyNotFoundException if the record's cross-section case
                                // number is not among the analysis cases read in ConvertFile.
                                AnalysisCaseType key = analysisCaseTypeDic[caseGroup.Key];
                                list4.Add(Common.ANALYSIS_CASE_TYPE_DIC[key]);
                                list4.Add(Common.LOADCASE_TYPE_DIC[directionGroup.Value[0].AllowableStress]);
                                list4.Add(directionGroup.Key.ToString());
                                list4.Add(MR_LSTExt.ToStrUnit(directionGroup.Value[0].N));
                                list4.Add(MR_LSTExt.ToStrUnit(directionGroup.Value[0].M));
                                list4.Add(MR_LSTExt.ToStrUnit(directionGroup.Value[0].Q));
                                list4.Add(MR_LSTExt.ToStrUnit(directionGroup.Value[0].σct));
                                list4.Add(MR_LSTExt.ToStrUnit(directionGroup.Value[0].σb));
                                list4.Add(MR_LSTExt.ToStrUnit(directionGroup.Value[0].τ));
                                list4.Add(MR_LSTExt.ToStrUnit(directionGroup.Value[0].fc));
                                list4.Add(MR_LSTExt.ToStrUnit(directionGroup.Value[0].ft));
                                list4.Add(MR_LSTExt.ToStrUnit(directionGroup.Value[0].fb));
                                list4.Add(MR_LSTExt.ToStrUnit(directionGroup.Value[0].fs));
                                list4.Add(MR_LSTExt.ToStrUnit(directionGroup.Value[0].αc));
                                list4.Add(MR_LSTExt.ToStrUnit(directionGroup.Value[0].αt));
                                list4.Add(MR_LSTExt.ToStrUnit(directionGroup.Value[0].αb));
                                list4.Add(MR_LSTExt.ToStrUnit(directionGroup.Value[0].αs));
                                // The last two check columns hold αcb and αtb for MEMBER rows.
                                // Other element types repeat αc and αt in those columns, so the
                                // row width matches the header either way.
                                if (要素種別 == MemberTrussType.MEMBER)
                                {
                                    list4.Add(MR_LSTExt.ToStrUnit(directionGroup.Value[0].αcb));
                                    list4.Add(MR_LSTExt.ToStrUnit(directionGroup.Value[0].αtb));
                                }
                                else
                                {
                                    list4.Add(MR_LSTExt.ToStrUnit(directionGroup.Value[0].αc));
                                    list4.Add(MR_LSTExt.ToStrUnit(directionGroup.Value[0].αt));
                                }
                                // num8 is the larger of the two ratios just printed in the last
                                // columns, and num9 is the shear ratio. For αcb 0.42, αtb 0.15 and
                                // αs 0.61, num8 is 0.42, num9 is 0.61, and 0.61 becomes num4 and
                                // num7 if it exceeds their current values.
                                if (要素種別 == MemberTrussType.MEMBER)
                                {
                                    num8 = Math.Max(directionGroup.Value[0].αcb, directionGroup.Value[0].αtb);
                                }
                                else
                                {
                                    num8 = Math.Max(directionGroup.Value[0].αc, directionGroup.Value[0].αt);
                                }
                                num9 = directionGroup.Value[0].αs;
                                if (num4 < Math.Max(num8, num9))
                                {
                                    num4 = Math.Max(num8, num9);
                                }
                                if (num5 < num8)
                                {
                                    num5 = num8;
                                }
                                if (num6 < num9)
                                {
                                    num6 = num9;
                                }
                                if (num7 < Math.Max(num8, num9))
                                {
                                    num7 = Math.Max(num8, num9);
                                }
                                list.Add(list4);
                            }
                        }
                    }
                }
                // First-pass mode only. Merges this position's maxima into the entry keyed by
                // category, element type, member number and section ID. Positions sharing a
                // section merge into one entry, and each field keeps its own maximum, so RmMax and
                // RsMax may come from different positions.
                if (sectionRmRsMaxis != null)
                {
                    SectionMaxData sectionMaxData = sectionRmRsMaxis.Find((SectionMaxData x) => x.部材種別 == 部材種別 && x.要素種別 == 要素種別 && x.部材番号 == 部材番号 && x.断面ID == sectionID);
                    if (sectionMaxData == null)
                    {
                        // A new entry stores both the model's default section ID (text) and the
                        // section ID found at this position.
                        sectionRmRsMaxis.Add(new SectionMaxData(部材種別, 要素種別, 部材番号, text, sectionID, num5, num6, num7));
                    }
                    else
                    {
                        if (sectionMaxData.RmMax < num5)
                        {
                            sectionMaxData.RmMax = num5;
                        }
                        if (sectionMaxData.RsMax < num6)
                        {
                            sectionMaxData.RsMax = num6;
                        }
                        if (sectionMaxData.RMRSMax < num7)
                        {
                            sectionMaxData.RMRSMax = num7;
                        }
                    }
                }
            }
            // One histogram count per call, so the histogram counts members grouped by element
            // type and member number, not sections or positions. For example, a num4 of 0.61 is
            // counted in Under0_7.
            if (maxCounter != null)
            {
                maxCounter.SetCounter(num4);
            }
            return list;
        }

        /// <summary>
        /// Title cell of the girder block when isCalcBurn is false.
        /// </summary>
        private static string W_GIRDER_KEYWORD = "木梁部材の断面算定";

        /// <summary>
        /// Title cell of every column block.
        /// </summary>
        private static string W_COLUMN_KEYWORD = "木柱部材の断面算定";

        /// <summary>
        /// Both block titles, girder first.
        /// </summary>
        private static readonly List<string> W_KEYWORD = new List<string>
        {
            MR_W_LSTFileManager.W_GIRDER_KEYWORD,
            MR_W_LSTFileManager.W_COLUMN_KEYWORD
        };

        /// <summary>
        /// Histogram of members' largest check ratios in 0.1-wide bins, with a final bin for 1.0
        /// and above. Private setters mean only SetCounter changes the counts, and each count
        /// starts at 0.
        /// </summary>
        private class MaxCounter
        {
            public int Under0_1 { get; private set; }

            public int Under0_2 { get; private set; }

            public int Under0_3 { get; private set; }

            public int Under0_4 { get; private set; }

            public int Under0_5 { get; private set; }

            public int Under0_6 { get; private set; }

            public int Under0_7 { get; private set; }

            public int Under0_8 { get; private set; }

            public int Under0_9 { get; private set; }

            public int Under1 { get; private set; }

            public int Over1 { get; private set; }

            /// <summary>
            /// The first bound the value falls under picks the bin, so each bin includes its lower
            /// edge: 0.1 goes to Under0_2 and 1.0 to Over1. Negative values land in Under0_1. NaN
            /// fails every comparison and is counted in Over1.
            /// </summary>
            public void SetCounter(double val)
            {
                if (val < 0.1)
                {
                    this.Under0_1++;
                    return;
                }
                if (val < 0.2)
                {
                    this.Under0_2++;
                    return;
                }
                if (val < 0.3)
                {
                    this.Under0_3++;
                    return;
                }
                if (val < 0.4)
                {
                    this.Under0_4++;
                    return;
                }
                if (val < 0.5)
                {
                    this.Under0_5++;
                    return;
                }
                if (val < 0.6)
                {
                    this.Under0_6++;
                    return;
                }
                if (val < 0.7)
                {
                    this.Under0_7++;
                    return;
                }
                if (val < 0.8)
                {
                    this.Under0_8++;
                    return;
                }
                if (val < 0.9)
                {
                    this.Under0_9++;
                    return;
                }
                if (val < 1.0)
                {
                    this.Under1++;
                    return;
                }
                this.Over1++;
            }

            /// <summary>
            /// Two empty rows act as a gap, then eleven label-and-count rows in bin order. The
            /// labels use A for the ratio and match the bounds tested in SetCounter.
            /// </summary>
            public List<List<string>> GetMaxCounterCsvStr()
            {
                return new List<List<string>>
                {
                    new List<string>(),
                    new List<string>(),
                    new List<string>
                    {
                        "0.0 <= A < 0.1  ",
                        this.Under0_1.ToString()
                    },
                    new List<string>
                    {
                        "0.1 <= A < 0.2  ",
                        this.Under0_2.ToString()
                    },
                    new List<string>
                    {
                        "0.2 <= A < 0.3  ",
                        this.Under0_3.ToString()
                    },
                    new List<string>
                    {
                        "0.3 <= A < 0.4  ",
                        this.Under0_4.ToString()
                    },
                    new List<string>
                    {
                        "0.4 <= A < 0.5  ",
                        this.Under0_5.ToString()
                    },
                    new List<string>
                    {
                        "0.5 <= A < 0.6  ",
                        this.Under0_6.ToString()
                    },
                    new List<string>
                    {
                        "0.6 <= A < 0.7  ",
                        this.Under0_7.ToString()
                    },
                    new List<string>
                    {
                        "0.7 <= A < 0.8  ",
                        this.Under0_8.ToString()
                    },
                    new List<string>
                    {
                        "0.8 <= A < 0.9  ",
                        this.Under0_9.ToString()
                    },
                    new List<string>
                    {
                        "0.9 <= A < 1.0  ",
                        this.Under1.ToString()
                    },
                    new List<string>
                    {
                        "1.0 <= A        ",
                        this.Over1.ToString()
                    }
                };
            }
        }
    }
}
