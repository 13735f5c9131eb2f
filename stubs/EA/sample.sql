-- A small model for the EA stand-in: EA's tables and columns, only those the add-in and the
-- stand-ins use. Make a model file with: sqlite3 sample.qea < stubs/EA/sample.sql
CREATE TABLE t_package (Package_ID INTEGER PRIMARY KEY, Name TEXT, Parent_ID INTEGER, ea_guid TEXT);
CREATE TABLE t_object (Object_ID INTEGER PRIMARY KEY, Object_Type TEXT, Name TEXT, Package_ID INTEGER, ea_guid TEXT);
CREATE TABLE t_xref (XrefID TEXT, Name TEXT, Type TEXT, Client TEXT, Description TEXT);
CREATE TABLE t_objectproperties (PropertyID INTEGER PRIMARY KEY, Object_ID INTEGER, Property TEXT, Value TEXT);

-- Model, a plain package; library, an EPackage with both tags; orders, an EPackage without NS_Prefix;
-- 2nd-shop, an EPackage whose name and NS_URI are not well formed.
INSERT INTO t_package VALUES (1, 'Model', 0, '{P1}'), (2, 'library', 1, '{P2}'), (3, 'orders', 1, '{P3}'), (4, '2nd-shop', 1, '{P4}');
INSERT INTO t_object VALUES
  (1, 'Package', 'Model', 0, '{P1}'), (2, 'Package', 'library', 1, '{P2}'), (3, 'Package', 'orders', 1, '{P3}'),
  (4, 'Package', '2nd-shop', 1, '{P4}'),
  (5, 'Class', 'Book', 2, '{E5}'), (6, 'Enumeration', 'Genre', 2, '{E6}'), (7, 'Class', 'Order', 3, '{E7}');
INSERT INTO t_xref VALUES
  ('{X2}', 'Stereotypes', 'element property', '{P2}', '@STEREO;Name=EPackage;FQName=Ecore Profile::EPackage;@ENDSTEREO;'),
  ('{X3}', 'Stereotypes', 'element property', '{P3}', '@STEREO;Name=EPackage;FQName=Ecore Profile::EPackage;@ENDSTEREO;'),
  ('{X4}', 'Stereotypes', 'element property', '{P4}', '@STEREO;Name=EPackage;FQName=Ecore Profile::EPackage;@ENDSTEREO;'),
  ('{X5}', 'Stereotypes', 'element property', '{E5}', '@STEREO;Name=EClass;FQName=Ecore Profile::EClass;@ENDSTEREO;'),
  ('{X6}', 'Stereotypes', 'element property', '{E6}', '@STEREO;Name=EClass;FQName=Ecore Profile::EClass;@ENDSTEREO;@STEREO;Name=enumeration;@ENDSTEREO;');
INSERT INTO t_objectproperties (Object_ID, Property, Value) VALUES
  (2, 'NS_Prefix', 'lib'), (2, 'NS_URI', 'http://example.org/library'),
  (3, 'NS_URI', 'http://example.org/orders'),
  (4, 'NS_Prefix', 'shop'), (4, 'NS_URI', 'shop model');
