// The point classes name the library's object-type and application-tag enumerations by these names.
global using BacnetObjectType = System.IO.BACnet.BacnetObjectTypes;
global using BacnetValueType = System.IO.BACnet.BacnetApplicationTags;
