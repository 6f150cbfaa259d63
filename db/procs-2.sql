-- Stored procedures called by ATDAL.3.cs and ATDAL.4.cs: catalogues of services, equipment, materials, categories; hotel and cabin sheets.

DELIMITER //

-- Services catalogue (hotel services, cabin additional services)
CREATE PROCEDURE procGetServicios(IN servTurTipoId INT)
BEGIN
    SELECT s.id, s.nombreEsp, s.nombreIng, s.nombreFra, s.icono, s.servTurTipoId
    FROM servicios s WHERE s.servTurTipoId = servTurTipoId ORDER BY s.id;
END //

CREATE PROCEDURE procGetServiciosPorId(IN id INT)
BEGIN
    SELECT s.id, s.nombreEsp, s.nombreIng, s.nombreFra, s.icono, s.servTurTipoId
    FROM servicios s WHERE s.id = id;
END //

CREATE PROCEDURE procAddServicios(IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100),
    IN icono VARCHAR(255), IN servTurTipoId INT)
BEGIN
    INSERT INTO servicios (nombreEsp, nombreIng, nombreFra, icono, servTurTipoId)
    VALUES (nombreEsp, nombreIng, nombreFra, icono, servTurTipoId);
END //

CREATE PROCEDURE procModServicios(IN id INT, IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100),
    IN icono VARCHAR(255), IN servTurTipoId INT)
BEGIN
    UPDATE servicios s SET s.nombreEsp = nombreEsp, s.nombreIng = nombreIng, s.nombreFra = nombreFra,
        s.icono = COALESCE(NULLIF(icono, ''), s.icono), s.servTurTipoId = servTurTipoId
    WHERE s.id = id;
END //

CREATE PROCEDURE procDelServicios(IN id INT)
BEGIN
    DELETE s FROM servicios s WHERE s.id = id;
END //

CREATE PROCEDURE procVerificarServiciosTuristicosServicios(IN id INT)
BEGIN
    SELECT COUNT(*) AS total FROM serviciosTuristicosServicios x WHERE x.servicioId = id;
END //

-- Equipment catalogue (hotel room services, cabin services)
CREATE PROCEDURE procGetEquipamiento(IN servTurTipoId INT)
BEGIN
    SELECT e.id, e.nombreEsp, e.nombreIng, e.nombreFra, e.icono, e.servTurTipoId
    FROM equipamiento e WHERE e.servTurTipoId = servTurTipoId ORDER BY e.id;
END //

CREATE PROCEDURE procGetEquipamientoPorId(IN id INT)
BEGIN
    SELECT e.id, e.nombreEsp, e.nombreIng, e.nombreFra, e.icono, e.servTurTipoId
    FROM equipamiento e WHERE e.id = id;
END //

CREATE PROCEDURE procAddEquipamiento(IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100),
    IN icono VARCHAR(255), IN servTurTipoId INT)
BEGIN
    INSERT INTO equipamiento (nombreEsp, nombreIng, nombreFra, icono, servTurTipoId)
    VALUES (nombreEsp, nombreIng, nombreFra, icono, servTurTipoId);
END //

CREATE PROCEDURE procModEquipamiento(IN id INT, IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100),
    IN icono VARCHAR(255), IN servTurTipoId INT)
BEGIN
    UPDATE equipamiento e SET e.nombreEsp = nombreEsp, e.nombreIng = nombreIng, e.nombreFra = nombreFra,
        e.icono = COALESCE(NULLIF(icono, ''), e.icono), e.servTurTipoId = servTurTipoId
    WHERE e.id = id;
END //

CREATE PROCEDURE procDelEquipamiento(IN id INT)
BEGIN
    DELETE e FROM equipamiento e WHERE e.id = id;
END //

CREATE PROCEDURE procVerificarServiciosTuristicosEquipamiento(IN id INT)
BEGIN
    SELECT COUNT(*) AS total FROM serviciosTuristicosEquipamiento x WHERE x.equipamientoId = id;
END //

-- Materials catalogue (cabin materials)
CREATE PROCEDURE procGetMateriales(IN servTurTipoId INT)
BEGIN
    SELECT m.id, m.nombreEsp, m.nombreIng, m.nombreFra, m.icono, m.servTurTipoId
    FROM materiales m WHERE m.servTurTipoId = servTurTipoId ORDER BY m.id;
END //

CREATE PROCEDURE procGetMaterialesPorId(IN id INT)
BEGIN
    SELECT m.id, m.nombreEsp, m.nombreIng, m.nombreFra, m.icono, m.servTurTipoId
    FROM materiales m WHERE m.id = id;
END //

CREATE PROCEDURE procAddMateriales(IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100),
    IN icono VARCHAR(255), IN servTurTipoId INT)
BEGIN
    INSERT INTO materiales (nombreEsp, nombreIng, nombreFra, icono, servTurTipoId)
    VALUES (nombreEsp, nombreIng, nombreFra, icono, servTurTipoId);
END //

CREATE PROCEDURE procModMateriales(IN id INT, IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100),
    IN icono VARCHAR(255), IN servTurTipoId INT)
BEGIN
    UPDATE materiales m SET m.nombreEsp = nombreEsp, m.nombreIng = nombreIng, m.nombreFra = nombreFra,
        m.icono = COALESCE(NULLIF(icono, ''), m.icono), m.servTurTipoId = servTurTipoId
    WHERE m.id = id;
END //

CREATE PROCEDURE procDelMateriales(IN id INT)
BEGIN
    DELETE m FROM materiales m WHERE m.id = id;
END //

CREATE PROCEDURE procVerificarServiciosTuristicosMateriales(IN id INT)
BEGIN
    SELECT COUNT(*) AS total FROM serviciosTuristicosMateriales x WHERE x.materialId = id;
END //

-- Categories: edit only (the page sends icono '' on edit, so an empty icon keeps the stored one)
CREATE PROCEDURE procModServiciosTuristicosCategorias(IN id INT, IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100),
    IN nombreFra VARCHAR(100), IN icono VARCHAR(255), IN servTurTipoId INT, IN orden SMALLINT)
BEGIN
    UPDATE serviciosTuristicosCategorias c SET c.nombreEsp = nombreEsp, c.nombreIng = nombreIng, c.nombreFra = nombreFra,
        c.icono = COALESCE(NULLIF(icono, ''), c.icono), c.servTurTipoId = servTurTipoId, c.orden = orden
    WHERE c.id = id;
END //

-- Hotel sheet: check-box lists
CREATE PROCEDURE procGetHotelServiciosEnHotel(IN servTurTipoId VARCHAR(20))
BEGIN
    SELECT s.id, s.nombreEsp AS ServicioHotel FROM servicios s
    WHERE s.servTurTipoId = CAST(NULLIF(servTurTipoId, '') AS SIGNED) ORDER BY s.nombreEsp;
END //

CREATE PROCEDURE procGetServiciosEnHostal()
BEGIN
    SELECT h.id, h.nombreEsp AS ServicioHostal FROM serviciosHostal h ORDER BY h.nombreEsp;
END //

CREATE PROCEDURE procGetHotelTarjetasCredito()
BEGIN
    SELECT t.id, t.nombre AS TarjetasCredito FROM tarjetasCredito t ORDER BY t.nombre;
END //

-- Hotel sheet: checked items of one entry (id = the catalogue item's id)
CREATE PROCEDURE procGetHotelServicioCuartoPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT e.id, e.nombreEsp AS ServicioCuarto FROM serviciosTuristicosEquipamiento x
    JOIN equipamiento e ON e.id = x.equipamientoId
    WHERE x.servicioTuristicoId = CAST(NULLIF(ServicioTuristicoId, '') AS SIGNED);
END //

CREATE PROCEDURE procGetHotelServicioHotelPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT s.id, s.nombreEsp AS ServicioHotel FROM serviciosTuristicosServicios x
    JOIN servicios s ON s.id = x.servicioId
    WHERE x.servicioTuristicoId = CAST(NULLIF(ServicioTuristicoId, '') AS SIGNED);
END //

CREATE PROCEDURE procGetHostalServicioHostalPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT h.id, h.nombreEsp AS ServicioHostal FROM serviciosTuristicosServiciosHostal x
    JOIN serviciosHostal h ON h.id = x.servicioHostalId
    WHERE x.servicioTuristicoId = CAST(NULLIF(ServicioTuristicoId, '') AS SIGNED);
END //

CREATE PROCEDURE procGetHotelTarjetasCreditoPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT t.id, t.nombre AS TarjetasCredito FROM serviciosTuristicosTarjetasCredito x
    JOIN tarjetasCredito t ON t.id = x.tarjetaCreditoId
    WHERE x.servicioTuristicoId = CAST(NULLIF(ServicioTuristicoId, '') AS SIGNED);
END //

-- Hotel sheet: other data of one entry
CREATE PROCEDURE procGetHotelInformacionAdicionalPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT s.id, s.descripcionEsp FROM serviciosTuristicos s
    WHERE s.id = CAST(NULLIF(ServicioTuristicoId, '') AS SIGNED)
    ORDER BY s.idioma = 'ESP' DESC LIMIT 1;
END //

CREATE PROCEDURE procGetHotelDatosEspecificosPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT d.servicioTuristicoId, d.razonsocial AS razonSocial, d.operadora, d.rfc, d.cadena
    FROM serviciosTuristicosDatosEspecificos d
    WHERE d.servicioTuristicoId = CAST(NULLIF(ServicioTuristicoId, '') AS SIGNED);
END //

CREATE PROCEDURE procGetHotelContactosPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT c.servicioTuristicoId, c.gerenteGeneral, c.ggEmail, c.ggTelefono, c.propietario, c.pEmail, c.pTelefono
    FROM serviciosTuristicosContactos c
    WHERE c.servicioTuristicoId = CAST(NULLIF(ServicioTuristicoId, '') AS SIGNED);
END //

-- Hotel sheet: saves
CREATE PROCEDURE procModHotelDatosEstadisticosPorId(IN ServicioTuristicoId INT, IN fechaInicio DATETIME,
    IN cuartosTotales INT, IN cuartosSencillos INT, IN cuartosDobles INT, IN cuartosSuites INT,
    IN cuartosDormitorios INT, IN cuartosOtros INT, IN empleadosTotales INT, IN empleadosAdministracion INT,
    IN empleadosAlimentosYBebidas INT, IN empleadosCuartos INT, IN empleadosOtrosdepartamentos INT, IN usuarioId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM hotelesEstadisticas h WHERE h.servicioTuristicoId = ServicioTuristicoId) THEN
        UPDATE hotelesEstadisticas h SET h.fechaInicio = fechaInicio, h.cuartosTotales = cuartosTotales,
            h.cuartosSencillos = cuartosSencillos, h.cuartosDobles = cuartosDobles, h.cuartosSuites = cuartosSuites,
            h.cuartosDormitorios = cuartosDormitorios, h.cuartosOtros = cuartosOtros,
            h.empleadosTotales = empleadosTotales, h.empleadosAdministracion = empleadosAdministracion,
            h.empleadosAlimentosYBebidas = empleadosAlimentosYBebidas, h.empleadosCuartos = empleadosCuartos,
            h.empleadosOtrosdepartamentos = empleadosOtrosdepartamentos, h.usuarioId = usuarioId
        WHERE h.servicioTuristicoId = ServicioTuristicoId;
    ELSE
        INSERT INTO hotelesEstadisticas (servicioTuristicoId, fechaInicio, cuartosTotales, cuartosSencillos, cuartosDobles,
            cuartosSuites, cuartosDormitorios, cuartosOtros, empleadosTotales, empleadosAdministracion,
            empleadosAlimentosYBebidas, empleadosCuartos, empleadosOtrosdepartamentos, usuarioId)
        VALUES (ServicioTuristicoId, fechaInicio, cuartosTotales, cuartosSencillos, cuartosDobles,
            cuartosSuites, cuartosDormitorios, cuartosOtros, empleadosTotales, empleadosAdministracion,
            empleadosAlimentosYBebidas, empleadosCuartos, empleadosOtrosdepartamentos, usuarioId);
    END IF;
END //

CREATE PROCEDURE procDelHotelServiciosEnCuartoPorId(IN ServicioTuristicoId INT)
BEGIN
    DELETE x FROM serviciosTuristicosEquipamiento x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procAddHotelServiciosEnCuartoPorId(IN ServicioTuristicoId INT, IN equipamientoId INT)
BEGIN
    INSERT INTO serviciosTuristicosEquipamiento (servicioTuristicoId, equipamientoId) VALUES (ServicioTuristicoId, equipamientoId);
END //

CREATE PROCEDURE procDelHotelServiciosEnHotelPorId(IN ServicioTuristicoId INT)
BEGIN
    DELETE x FROM serviciosTuristicosServicios x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procAddHotelServiciosEnHotelPorId(IN ServicioTuristicoId INT, IN servicioId INT)
BEGIN
    INSERT INTO serviciosTuristicosServicios (servicioTuristicoId, servicioId) VALUES (ServicioTuristicoId, servicioId);
END //

CREATE PROCEDURE procDelHostalServiciosEnHostalPorId(IN ServicioTuristicoId INT)
BEGIN
    DELETE x FROM serviciosTuristicosServiciosHostal x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procAddHostalServiciosEnHostalPorId(IN ServicioTuristicoId INT, IN ServicioHostalId INT)
BEGIN
    INSERT INTO serviciosTuristicosServiciosHostal (servicioTuristicoId, servicioHostalId) VALUES (ServicioTuristicoId, ServicioHostalId);
END //

CREATE PROCEDURE procDelHotelTarjetasCreditoPorId(IN ServicioTuristicoId INT)
BEGIN
    DELETE x FROM serviciosTuristicosTarjetasCredito x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procAddHotelTarjetasCreditoPorId(IN ServicioTuristicoId INT, IN tarjetaCreditoId INT)
BEGIN
    INSERT INTO serviciosTuristicosTarjetasCredito (servicioTuristicoId, tarjetaCreditoId) VALUES (ServicioTuristicoId, tarjetaCreditoId);
END //

CREATE PROCEDURE procDelCabanaTarjetasCreditoPorId(IN ServicioTuristicoId INT)
BEGIN
    DELETE x FROM serviciosTuristicosTarjetasCredito x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procAddCabanaTarjetasCreditoPorId(IN ServicioTuristicoId INT, IN tarjetaCreditoId INT)
BEGIN
    INSERT INTO serviciosTuristicosTarjetasCredito (servicioTuristicoId, tarjetaCreditoId) VALUES (ServicioTuristicoId, tarjetaCreditoId);
END //

-- Additional information and badges are kept on every language row of the entry
CREATE PROCEDURE procModServiciosTuristicosInfoAdicional(IN ServicioTuristicoId INT, IN descripcionEsp TEXT)
BEGIN
    UPDATE serviciosTuristicos s SET s.descripcionEsp = descripcionEsp WHERE s.id = ServicioTuristicoId;
END //

CREATE PROCEDURE procModServiciosTuristicosDistintivos(IN ServicioTuristicoId INT, IN distintivoM TINYINT(1), IN distintivoH TINYINT(1))
BEGIN
    UPDATE serviciosTuristicos s SET s.distintivoM = distintivoM, s.distintivoH = distintivoH WHERE s.id = ServicioTuristicoId;
END //

CREATE PROCEDURE procModHotelDatosEspecificos(IN ServicioTuristicoId INT, IN razonsocial VARCHAR(200), IN operadora VARCHAR(200),
    IN rfc VARCHAR(20), IN cadena VARCHAR(200))
BEGIN
    IF EXISTS (SELECT 1 FROM serviciosTuristicosDatosEspecificos d WHERE d.servicioTuristicoId = ServicioTuristicoId) THEN
        UPDATE serviciosTuristicosDatosEspecificos d SET d.razonsocial = razonsocial, d.operadora = operadora, d.rfc = rfc, d.cadena = cadena
        WHERE d.servicioTuristicoId = ServicioTuristicoId;
    ELSE
        INSERT INTO serviciosTuristicosDatosEspecificos (servicioTuristicoId, razonsocial, operadora, rfc, cadena)
        VALUES (ServicioTuristicoId, razonsocial, operadora, rfc, cadena);
    END IF;
END //

CREATE PROCEDURE procModCabanaDatosEspecificos(IN ServicioTuristicoId INT, IN razonsocial VARCHAR(200), IN rfc VARCHAR(20))
BEGIN
    IF EXISTS (SELECT 1 FROM serviciosTuristicosDatosEspecificos d WHERE d.servicioTuristicoId = ServicioTuristicoId) THEN
        UPDATE serviciosTuristicosDatosEspecificos d SET d.razonsocial = razonsocial, d.rfc = rfc
        WHERE d.servicioTuristicoId = ServicioTuristicoId;
    ELSE
        INSERT INTO serviciosTuristicosDatosEspecificos (servicioTuristicoId, razonsocial, rfc) VALUES (ServicioTuristicoId, razonsocial, rfc);
    END IF;
END //

CREATE PROCEDURE procModHotelContactos(IN ServicioTuristicoId INT, IN gerenteGeneral VARCHAR(150), IN ggEmail VARCHAR(150),
    IN ggTelefono VARCHAR(30), IN propietario VARCHAR(150), IN pEmail VARCHAR(150), IN pTelefono VARCHAR(30), IN usuarioId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM serviciosTuristicosContactos c WHERE c.servicioTuristicoId = ServicioTuristicoId) THEN
        UPDATE serviciosTuristicosContactos c SET c.gerenteGeneral = gerenteGeneral, c.ggEmail = ggEmail, c.ggTelefono = ggTelefono,
            c.propietario = propietario, c.pEmail = pEmail, c.pTelefono = pTelefono, c.usuarioId = usuarioId
        WHERE c.servicioTuristicoId = ServicioTuristicoId;
    ELSE
        INSERT INTO serviciosTuristicosContactos (servicioTuristicoId, gerenteGeneral, ggEmail, ggTelefono, propietario, pEmail, pTelefono, usuarioId)
        VALUES (ServicioTuristicoId, gerenteGeneral, ggEmail, ggTelefono, propietario, pEmail, pTelefono, usuarioId);
    END IF;
END //

CREATE PROCEDURE procModCabanaContactos(IN ServicioTuristicoId INT, IN gerenteGeneral VARCHAR(150), IN ggEmail VARCHAR(150),
    IN ggTelefono VARCHAR(30), IN propietario VARCHAR(150), IN pEmail VARCHAR(150), IN pTelefono VARCHAR(30), IN usuarioId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM serviciosTuristicosContactos c WHERE c.servicioTuristicoId = ServicioTuristicoId) THEN
        UPDATE serviciosTuristicosContactos c SET c.gerenteGeneral = gerenteGeneral, c.ggEmail = ggEmail, c.ggTelefono = ggTelefono,
            c.propietario = propietario, c.pEmail = pEmail, c.pTelefono = pTelefono, c.usuarioId = usuarioId
        WHERE c.servicioTuristicoId = ServicioTuristicoId;
    ELSE
        INSERT INTO serviciosTuristicosContactos (servicioTuristicoId, gerenteGeneral, ggEmail, ggTelefono, propietario, pEmail, pTelefono, usuarioId)
        VALUES (ServicioTuristicoId, gerenteGeneral, ggEmail, ggTelefono, propietario, pEmail, pTelefono, usuarioId);
    END IF;
END //

DELIMITER ;
