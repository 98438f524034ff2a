-- The default style sheet, "(Default)", written into PerfectIt3.sdf when the database is first made and
-- into each new style sheet. {StyleSheet} stands for the table of the style sheet (see StyleSheetSchema.sql).
-- The style sheet's own properties (CheckNumber -1): not read-only, the text to exclude as the task pane
-- starts with it (references and footnotes left out, quotations checked).
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (1, -1, 'ReadOnly', 'False');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (2, -1, 'IgnoreReferences', 'True');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (3, -1, 'CheckSectionsWithDoNotCheckSpelling', 'True');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (4, -1, 'StyleToIgnore', '');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (5, -1, 'CheckFootnotes', 'False');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (6, -1, 'IgnoreItalics', 'False');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (7, -1, 'IgnoreQuotesOff', 'True');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (8, -1, 'IgnoreStraightSingle', 'False');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (9, -1, 'IgnoreStraightDouble', 'False');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (10, -1, 'IgnoreSmartSingle', 'False');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (11, -1, 'IgnoreSmartDouble', 'False');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (12, -1, 'IgnoreGuillemet', 'False');
-- Abbreviations used before definition: an abbreviation is defined at its first use.
INSERT INTO [{StyleSheet}] (UID, CheckNumber, TestName, Description, [Value]) VALUES (13, 25, 'Abbreviations used before definition', 'ABBREVDEFN', 'FIRST');
-- Phrases to avoid: words whose partial matches are offered as suggestions.
INSERT INTO [{StyleSheet}] (UID, CheckNumber, TestName, Description, [Value]) VALUES (14, 17, 'Phrases to avoid', 'PartiallyBannedWordForSuggestions', 'none');
-- Common typos: a few entries to start from.
INSERT INTO [{StyleSheet}] (UID, CheckNumber, TestName, Find, ReplaceWith, Wildcards) VALUES (15, 16, 'Common typos', 'teh', 'the', 0);
INSERT INTO [{StyleSheet}] (UID, CheckNumber, TestName, Find, ReplaceWith, Wildcards) VALUES (16, 16, 'Common typos', 'recieve', 'receive', 0);
INSERT INTO [{StyleSheet}] (UID, CheckNumber, TestName, Find, ReplaceWith, Wildcards) VALUES (17, 16, 'Common typos', 'seperate', 'separate', 0);
-- Cleanup: the checks offered and whether each is ticked.
INSERT INTO [{StyleSheet}] (UID, CheckNumber, TestName, Description, [Value], CheckType, CheckGroup) VALUES (18, 60, 'Cleanup', 'Allrangesofcurlyquotationmarks', 'Yes', 1, 'Quotation marks');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, TestName, Description, [Value], CheckType, CheckGroup) VALUES (19, 60, 'Cleanup', 'Allrangesofstraightquotationmarks', 'No', 1, 'Quotation marks');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, TestName, Description, [Value], CheckType, CheckGroup) VALUES (20, 60, 'Cleanup', 'Allhyphennatedwords', 'No', 1, 'Hyphens');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, TestName, Description, [Value], CheckType, CheckGroup) VALUES (21, 60, 'Cleanup', 'Checklistdistancefromtext', 'Yes', 1, 'Lists');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, TestName, Description, [Value], CheckType, CheckGroup) VALUES (22, 60, 'Cleanup', 'Checklistpunctuation', 'Yes', 1, 'Lists');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, TestName, Description, [Value], CheckType, CheckGroup) VALUES (23, 60, 'Cleanup', 'Linespacing', 'No', 1, 'Layout');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, TestName, Description, [Value], CheckType, CheckGroup) VALUES (24, 60, 'Cleanup', 'Checknonbreakingspaces', 'Yes', 1, 'Spaces');
-- The style sheet editor's own options (CheckNumber 0, its Options tab; it accepts 2-20 proposed words,
-- 1-30 notes and 4-5 deviations).
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (25, 0, 'Additional CE words', '');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (26, 0, 'Words always in upper case', '');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (27, 0, 'Additional US words', '');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (28, 0, 'Exclude text in parentheses', 'False');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (29, 0, 'Exclude comments containing', '');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (30, 0, 'Custom dictionary range', '');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (31, 0, 'Excluded dictionaries', '');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (32, 0, 'Maximum replacements', '0');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (33, 0, 'Check unclosed quotations', 'True');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (34, 0, 'Maximum proposed words', '5');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (35, 0, 'Maximum notes', '1');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (36, 0, 'Maximum deviations', '4');
INSERT INTO [{StyleSheet}] (UID, CheckNumber, Description, [Value]) VALUES (37, 0, 'Allow edited entries', 'False');
