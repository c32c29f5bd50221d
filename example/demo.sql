-- Demo data for the example: revision series (Numeric is the default), projects, a genealogy tree,
-- export paths and the example login's right on WBS 1.
INSERT INTO REV_SERIES_MASTER VALUES (1, 'Numeric', 1), (2, 'Alphabetic', 0), (3, 'Preliminary', 0);
INSERT INTO REV_SERIES_DETAILS VALUES (1, 1, '0'), (1, 2, '1'), (1, 3, '2'), (2, 1, 'A'), (2, 2, 'B'), (2, 3, 'C'),
    (3, 1, 'P1'), (3, 2, 'P2');
INSERT INTO ORDER_MASTER VALUES (10, 'ORD1', 2), (11, 'ORD2', NULL);
INSERT INTO BOM_GENEALOGY VALUES (1, NULL, 'Plant', 1, NULL), (2, 1, 'Unit A', 1, 3), (3, 2, 'Pump', 1, NULL),
    (4, 1, 'Unit B', 1, NULL);
-- Unit B has no export path, so OK refuses it.
INSERT INTO CUSTOM_DOC_EXPORT_MAP VALUES (10, 0, 2, 'S:\Models\ORD1\Unit A'), (10, 0, 3, 'S:\Models\ORD1\Pump'),
    (11, 0, 2, 'S:\Models\ORD2\Unit A'), (11, 0, 3, 'S:\Models\ORD2\Pump'),
    (-2, 0, 2, 'S:\Models\NON PROJECT\Unit A'), (-2, 0, 3, 'S:\Models\NON PROJECT\Pump');
INSERT INTO USER_RIGHTS VALUES ('designer', 1, 1, 1);
